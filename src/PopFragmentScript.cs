/*
 * Shows the out-of-angels or out-of-life popup and handles its buttons. Show reads the popup kind
 * from info[1], picks the content sprite and raises GameStop; Hide raises GameContinues. Yes
 * starts a purchase for the matching pay code, while No and Close run the game-over command. When
 * EventStartCountRelife arrives with a pay code, Relife disables the buttons, plays the count
 * animation and waits five seconds. It then grants two angels or one life and requests ClosePop.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PopFragmentScript : Fragment 
{
    #region private variables
    PopStateType m_popType;
    #endregion

    #region public variables
    public UISprite ContextSprite;
    public GameObject CountOBJ;
    public Animator CountAnimator;
    public UIButton ButtonOK;
    public UIButton ButtonCancel;
    public UIButton ButtonClose;
    

    #endregion

    #region public methods
    public override void Show(params object[] info)
    {
        // Buttons are re-enabled on every Show because Relife leaves them disabled.
        ButtonOK.enabled = true;
        ButtonCancel.enabled = true;
        ButtonClose.enabled = true;
        // info[1] must be a boxed int; it is unboxed and then converted to the enum, and any kind
        // other than NoLife gets the angel sprite.
        m_popType = (PopStateType)(int)info[1];
        CountOBJ.SetActive(false);
        switch (m_popType)
        {
            case PopStateType.NoAngle:
                ContextSprite.spriteName = "ContextAngle";
                break;
            case PopStateType.NoLife:
                ContextSprite.spriteName = "ContextLife";
                break;
            default :
                ContextSprite.spriteName = "ContextAngle";
                break;
        }
        RaiseEvent(GameEventTypes.GameStop.ToString());
        base.Show(info);

    }
    public override void Hide(params object[] info)
    {
        RaiseEvent(GameEventTypes.GameContinues.ToString());
        base.Hide(info);
    }

    public void EventButtonYes()
    {
        ButtonClickSound();
        // For any other popup kind, Yes plays only the click sound.
        if (m_popType == PopStateType.NoLife)
        {
            CommandAndroidBuyItem.GetInstance("PAYCODE_LIFE").Excute();
        }
        else if (m_popType == PopStateType.NoAngle)
        {
            CommandAndroidBuyItem.GetInstance("PAYCODE_ANGEL").Excute();
        }
    }

    public void EventButtonNo()
    {
        ButtonClickSound();
        CommandGameOver.GetInstance().Excute();
    }

    public void EventClose()
    {
        ButtonClickSound();
        CommandGameOver.GetInstance().Excute();
    }
    #endregion

    #region registed Event

    private void StartHide(params object[] info)
    {
        
        // info[0] carries the pay code, which Relife compares as a string.
        StartCoroutine(Relife(info[0].ToString()));
    }

    IEnumerator Relife(string code)
    {
        CountOBJ.SetActive(true);
        ButtonOK.enabled = false;
        ButtonCancel.enabled = false;
        ButtonClose.enabled = false;
        CountAnimator.SetBool("Count", true);
        // The buttons stay disabled for the whole 5 s wait; a code matching neither branch grants
        // nothing and leaves them disabled until the next Show.
        yield return new WaitForSeconds(5f);
        if (code == "PAYCODE_ANGEL")
        {

            RaiseEvent(GameEventTypes.SoundUsingAngle.ToString());
            // For example, 1 angel becomes 3.
            ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum + 2);
            RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
        }
        else if (code == "PAYCODE_LIFE")
        {
            ModelManager.Instance.PlayerModel.LivePoints++;
            RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
        }

    }


    #endregion

    public override void BindEvents()
    {
        RegistEvent(GameEventTypes.EventStartCountRelife.ToString(), StartHide);

        base.BindEvents();
    }
}
