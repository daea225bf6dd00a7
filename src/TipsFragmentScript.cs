/*
 * Shows a first-login tip whose sprite name is the TipType name; OK continues to the matching
 * level, closes the popup and clears the first-login flag.
 */
using UnityEngine;

public class TipsFragmentScript : Fragment 
{
    public UISprite Context;

    private TipType MyTipType;
    public override void Show(params object[] info)
    {
        // info[1] must be a boxed int; e.g. ContextLevel2 shows the sprite "ContextLevel2".
        MyTipType = (TipType)(int)info[1];
        Context.spriteName = MyTipType.ToString();
        base.Show(info);
    }

    public void ButtonOK()
    {
        // Any other tip type only closes the popup and clears the flag.
        switch (MyTipType)
        {
            case TipType.ContextLevel1:
                RaiseEvent(GameEventTypes.EventGoToLevel.ToString(), 1);
                break;
            case TipType.ContextLevel2:
                RaiseEvent(GameEventTypes.EventGoToLevel.ToString(), 2);
                break;
            default:

                break;
        }
        ChangeUI(UIAssetTypes.ClosePop);
        ModelManager.Instance.IsFirstTimeLogin = false;
    }

    public void EnventClose()
    {
        ChangeUI(UIAssetTypes.ClosePop);
    }
}
