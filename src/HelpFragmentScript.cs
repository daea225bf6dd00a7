/*
 * Help popup whose back button plays the click sound and closes the popup through ClosePop.
 */
using UnityEngine;


using JsonFx.Json;
using LitJson;


public class HelpFragmentScript : Fragment
{
    public void BackToMain()
    {
        this.ButtonClickSound();

        this.ChangeUI(UIAssetTypes.ClosePop);
    }
    public override void BindEvents()
    {
        base.BindEvents();
    }
}
