/*
 * Runs the start screen, whose islands open help, shop and rank, toggle sound, or choose one of
 * three levels. A level choice goes through EventGoToLevel, raised either directly or from a
 * first-login tip, and a locked level opens an unlock popup with a pay code instead. GoToLevel
 * tweens the House to the island's position over one second, waits half a second more and then
 * starts the level. All buttons stay disabled during that time. The registered UnlockLevel and
 * UIChanged events refresh island tinting and button enablement.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class StartFragmentScript : Fragment
{
    #region public veriable

    public GameObject House;

    public Vector3 PosStart;
    public Vector3 PosHouse1;
    public Vector3 PosHouse2;
    public Vector3 PosHouse3;

    public UISprite ButtonSwitch;

    public UISprite IslandThree;

    public UISprite IslandTwo;

    public UISprite IslandOne;

    public UISprite IslandShop;

    public UISprite IslandRank;

    public UISprite IslandHelp;

    public UISprite HandSprite;



    #endregion

    #region privat method

    /// <summary>
    /// Toggles only the UIButton components; the sprites stay visible.
    /// </summary>
    void EnableTheButtons(bool isEnable)
    {
        ButtonSwitch.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandThree.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandTwo.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandOne.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandShop.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandRank.gameObject.GetComponent<UIButton>().enabled = isEnable;
        IslandHelp.gameObject.GetComponent<UIButton>().enabled = isEnable;
    }

    #endregion

    #region public Node Response
    public override void Show(params object[] info)
    {
        // House is moved back to PosStart on every Show, so each tween starts from there.
        House.transform.localPosition = PosStart;
        HandSprite.gameObject.SetActive(false);
        // Called directly, with an empty argument array that the handler ignores.
        UnlockLevelEvent();
        CommandDataRecovery.GetInstance().Excute();
        base.Show(info);
    }

    public void GoToRank()
    {
        ButtonClickSound();
        CommandGetRank.GetInstance().Excute();
    }

    public void GoToHelp()
    {
        ButtonClickSound();
        ChangeUI(UIAssetTypes.HelpFragment);
    }

    public void GoToShop()
    {
        ButtonClickSound();
        CommandGetShopInfo.GetInstance().Excute();
    }

    public void SoundSwitch()
    {
        ButtonClickSound();
        // The flag is flipped first, so the sprite and SoundSwitchChange both carry the new state.
        ButtonSoundSwitch = !ButtonSoundSwitch;
        ButtonSwitch.spriteName = ButtonSoundSwitch ? "ButtonSoundOpen" : "ButtonSoundClose";
        RaiseEvent(GameEventTypes.SoundSwitchChange.ToString(), ButtonSoundSwitch);
    }

    public void SelectLevel1()
    {
        ButtonClickSound();
        // On first login the tip screen is shown instead; its OK raises the same event for level
        // 1.
        if (!ModelManager.Instance.IsFirstTimeLogin)
            RaiseEvent(GameEventTypes.EventGoToLevel.ToString(), 1);
        else
        {
            ChangeUI(UIAssetTypes.TipsFragment, TipType.ContextLevel1);
        }

    }

    public void SelectLevel2()
    {
        ButtonClickSound();
        // Level 2 checks the purchase first and then first login; level 3 checks only the purchase
        // and has no tip.
        if (ModelManager.Instance.PlayerModel.HasBuyLevel2)
        {
            if (!ModelManager.Instance.IsFirstTimeLogin)
                RaiseEvent(GameEventTypes.EventGoToLevel.ToString(), 2);
            else
            {
                ChangeUI(UIAssetTypes.TipsFragment, TipType.ContextLevel2);
            }
        }
        else
        {
            ChangeUI(UIAssetTypes.UnlockPopFragment, "PAYCODE_LEVEL2");
        }

    }

    public void SelectLevel3()
    {
        ButtonClickSound();
        if (ModelManager.Instance.PlayerModel.HasBuyLevel3)
            RaiseEvent(GameEventTypes.EventGoToLevel.ToString(), 3);
        else
        {
            ChangeUI(UIAssetTypes.UnlockPopFragment, "PAYCODE_LEVEL3");
        }

    }
    #endregion

    #region Registe Event
    private void GoToLevel(params object[] obj)
    {
        // obj[0] must be a boxed int; an unknown level behaves like level 1.
        int level = (int)obj[0];
        switch (level)
        {
            case 1:
                StartCoroutine(GoToAndStart(PosHouse1, 1, 1));
                break;
            case 2:
                StartCoroutine(GoToAndStart(PosHouse2, 1, 2));
                break;
            case 3:
                StartCoroutine(GoToAndStart(PosHouse3, 1, 3));
                break;
            default:
                StartCoroutine(GoToAndStart(PosHouse1, 1, 1));
                break;

        }

    }

    IEnumerator GoToAndStart(Vector3 pos, float time, int level)
    {
        EnableTheButtons(false);
        TweenPosition.Begin(House, time, pos);
        // Waits the tween time plus 0.5 s, e.g. 1.5 s for the one-second tween, before the level
        // starts.
        yield return new WaitForSeconds(time + 0.5f);
        // The level number is passed as a string, e.g. "2".
        CommandGameStart.GetInstance(level.ToString()).Excute();
        EnableTheButtons(true);
    }

    private void UnlockLevelEvent(params object[] obj)
    {
        IslandTwo.color = ModelManager.Instance.PlayerModel.HasBuyLevel2 ? Color.white : Color.gray;
        IslandThree.color = ModelManager.Instance.PlayerModel.HasBuyLevel3 ? Color.white : Color.gray;
        // Child 0 of each island is shown only while that level is not bought.
        IslandTwo.transform.GetChild(0).gameObject.SetActive(!ModelManager.Instance.PlayerModel.HasBuyLevel2);
        IslandThree.transform.GetChild(0).gameObject.SetActive(!ModelManager.Instance.PlayerModel.HasBuyLevel3);
    }

    private void UIChangeEvent(params object[] obj)
    {
        // Skipped while the screen is inactive, because Unity cannot start a coroutine on an
        // inactive object.
        if (gameObject.activeSelf)
        {
            StartCoroutine(SetButtons());
        }
    }

    IEnumerator SetButtons()
    {
        yield return new WaitForSeconds(0.1f);
        // Reads UIManager.IsPopOut 0.1 s after the change and enables the buttons exactly when it
        // is true.
        EnableTheButtons(UIManager.IsPopOut);
    }

    private void EventShowHand(params object[] obj)
    {
        HandSprite.gameObject.SetActive(true);
    }


    #endregion

    #region public Events

    public override void BindEvents()
    {
        RegistEvent(GameEventTypes.UnlockLevel.ToString(), UnlockLevelEvent);
        RegistEvent(GameEventTypes.EventGoToLevel.ToString(), GoToLevel);
        RegistEvent(GameEventTypes.UIChanged.ToString(), UIChangeEvent);
        RegistEvent(GameEventTypes.ShowHand.ToString(), EventShowHand);

        base.BindEvents();
    }
    #endregion
}
