/*
 * Offers to unlock a level. Show stores the pay code from info[1] and picks the content sprite.
 * Unlock runs the purchase command with that code, and Close requests ClosePop.
 */
using UnityEngine;

public class UnlockPopFragmentScript : Fragment 
{
    public UISprite ContextSprite;
    private string buyCode = string.Empty;
    public override void Show(params object[] info)
    {
        buyCode = info[1].ToString();
        // Any code other than PAYCODE_LEVEL2 gets the level-3 sprite Context2; the code is still
        // kept for Unlock.
        switch (buyCode)
        {
            case "PAYCODE_LEVEL2":
                ContextSprite.spriteName = "Context1";
                break;
            case "PAYCODE_LEVEL3":
                ContextSprite.spriteName = "Context2";
                break;
            default:
                ContextSprite.spriteName = "Context2";
                break;
        }
        base.Show(info);
    }

    public void Unlock()
    {
        ButtonClickSound();
        Debug.Log(buyCode);
        CommandAndroidBuyItem.GetInstance(buyCode).Excute();
    }

    public void Close()
    {
        ButtonClickSound();
        ChangeUI(UIAssetTypes.ClosePop);
    }

    public override void BindEvents()
    {
        base.BindEvents();
    }
}
