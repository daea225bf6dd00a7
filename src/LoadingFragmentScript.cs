/*
 * Loading screen. While AssetVersionCheckAndLoad.NetWWW exists, the bar fill and percentage label
 * follow its progress each frame. The GameInitFinishEvent, registered in BindEvents, hides the
 * loading group and requests the daily list, and TochToStart logs in with the stored player
 * credentials.
 */
using UnityEngine;

public class LoadingFragmentScript : Fragment
{

    public UILabel LoadingText;

    public UIButton StartButton;

    public GameObject LoadingGroup;

    public UISprite BarIn;

    protected override void Start()
    {
        
        LoadingGroup.SetActive(true);
        StartButton.gameObject.SetActive(false);
        base.Start();
    }

	void Update () {
	    if (AssetVersionCheckAndLoad.NetWWW!=null)
	    {
            this.BarIn.fillAmount = AssetVersionCheckAndLoad.NetWWW.progress;
            // The cast truncates, so a progress of 0.456 shows "45%" while the bar fills to 0.456.
            this.LoadingText.text = ((int)(AssetVersionCheckAndLoad.NetWWW.progress * 100)).ToString() + "%";
	    }
	}

    /// <summary>
    /// The game init final complete event.
    /// </summary>
    /// <param name="obj">Arguments.</param>
    public void GameInitFinishEvent(params object[] obj)
    {
        LoadingGroup.SetActive(false);
        CommandGetDalyList.GetInstance().Excute();

    }
    public void TochToStart()
    {
		ButtonClickSound();
        // Hiding the button first keeps a second tap from sending another login.
        StartButton.gameObject.SetActive(false);
        CommandLogin.GetInstance(ModelManager.Instance.PlayerID,ModelManager.Instance.PlayerPW).Excute();
    }
    public override void BindEvents()
    {
        base.BindEvents();
        RegistEvent(GameEventTypes.GameInitFinishEvent.ToString(), GameInitFinishEvent);
    }

}
