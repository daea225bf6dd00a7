/*
 * A persistent manager that swaps the screen's UI fragments in two slots, "MainUI" and "PopUI", as
 * game events arrive, and sends a heartbeat command every 10 seconds while logged in. ChangeUI
 * maps a UIAssetTypes value to its slot key through ToDescription, hides the fragment in that
 * slot, and puts a new one from UIAssetDataManager under this transform. Start also registers this
 * object's name with AndroidNetApi so purchase replies reach CallBackFuntion.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class UIManager : MonoManager
{
    public static GameObject CurrentMainUIObject;
    public static GameObject CurrentPopUIObject;
    public GameObject LoadingOBJ;
    public GameObject LoadingViewOBJ;

    public static Dictionary<string, GameObject> CurrentUIObject;

    private const float HEART_BEAT_COUNT_TIME = 10f;
    private float m_heartBeatCount;

    /// <summary>
    /// True when the PopUI slot is empty; it throws before Start has built the dictionary.
    /// </summary>
    public static bool IsPopOut
    {
        get
        {
            return (CurrentUIObject["PopUI"] == null);
        }
    }

    protected override void Start()
    {
        base.Start();

        // The slots start from the static fields' current values, and ChangeUI relies on this
        // dictionary, so it cannot run before Start.
        CurrentUIObject = new Dictionary<string, GameObject>();
        CurrentUIObject.Add("MainUI",CurrentMainUIObject);
        CurrentUIObject.Add("PopUI", CurrentPopUIObject);
        DontDestroyOnLoad(this.gameObject);

        // The callback is named by string and must match CallBackFuntion.
        AndroidNetApi.Instance.Init(this.gameObject.name, "CallBackFuntion");
        AndroidNetApi.Instance.InitAppInfo("YOUR_APP_ID", "YOUR_APP_KEY");
    }

    void FixedUpdate()
    {
        LoadingOBJ.SetActive(ModelManager.Instance.IsLoading);

        if (ModelManager.Instance.HasLogin)
        {
            // The counter starts at 0, so the first heartbeat goes out on the first fixed step
            // after login, then every 10 seconds of fixed time.
            if (m_heartBeatCount > 0)
            {
                m_heartBeatCount -= Time.fixedDeltaTime;
            }
            else
            {
                CommandHeartBeat.GetInstance().Excute();
                m_heartBeatCount = HEART_BEAT_COUNT_TIME;
            }
        }
    }

    private void CallBackFuntion(string msg)
    {
        CommandAndroidBuyItemRespone.GetInstance(msg).Excute();
    }

    public override void GameStart(params object[] obj)
    {
        ChangeUI(UIAssetTypes.PlayingFragment);
    }

    public override void GameOver(params object[] obj)
    {
        StartCoroutine(ChangeGameOver());
    }

    IEnumerator ChangeGameOver()
    {
        yield return new WaitForSeconds(0.5f);
        ChangeUI(UIAssetTypes.GameOverFragment);
    }

    public override void GameLoaded(params object[] obj)
    {
        // obj[0] is a boxed bool. True shows the start screen, adds the gift package for a first
        // login and destroys the loading view; false retries login with the stored ID and
        // password.
        if ((bool)obj[0])
        {
            ChangeUI(UIAssetTypes.StartFragment);

            if (ModelManager.Instance.IsFirstTimeLogin)
            {
                ChangeUI(UIAssetTypes.GiftPackageFragment, PackageType.Xinshou);
            }
            Destroy(LoadingViewOBJ);
        }
        else
        {
            CommandLogin.GetInstance(ModelManager.Instance.PlayerID, ModelManager.Instance.PlayerPW).Excute();
        }
    }

    public void BackRoStart(params object[] obj)
    {
        RaiseEvent(GameEventTypes.SoundMainViewMusic.ToString());
        ChangeUI(UIAssetTypes.ClosePop);
        ChangeUI(UIAssetTypes.StartFragment);
    }

    private void ChangeUI(params object[] obj)
    {
        // obj[0] must be a UIAssetTypes value, and the whole obj array, extra arguments included,
        // goes on to CreateAnIttem. Types whose description is neither slot key are ignored.
        string uiKey = ((UIAssetTypes)(int)obj[0]).ToDescription();

        if (!CurrentUIObject.ContainsKey(uiKey))
        {
            return;
        }

        if (CurrentUIObject[uiKey] != null)
        {
            CurrentUIObject[uiKey].GetComponent<Fragment>().Hide();
            CurrentUIObject[uiKey] = null;
        }


        // ClosePop in the PopUI slot only empties it, as BackRoStart does before showing the start
        // screen.
        if (uiKey == "PopUI" && (int)obj[0] == (int)UIAssetTypes.ClosePop)
        {

        }
        else
        {
            CurrentUIObject[uiKey] = UIAssetDataManager.Instance.CreateAnIttem(obj);
            CurrentUIObject[uiKey].transform.parent = this.transform;
            CurrentUIObject[uiKey].transform.localPosition = new Vector3(0, 0, 0);
            CurrentUIObject[uiKey].transform.localScale = new Vector3(1, 1, 1);
        }

    }

    public override void InitData()
    {
        // Only the static field is cleared; the dictionary slots keep their objects.
        CurrentMainUIObject = null;
    }

    void UIChangedEvent(params object[] obj)
    {
        ChangeUI(obj);
    }

	public override void BindEvents()
	{
        base.BindEvents();
        RegistEvent(GameEventTypes.BackToStartView.ToString(),new InvokeEvent( BackRoStart));
        
        RegistEvent(GameEventTypes.UIChanged.ToString(), new InvokeEvent(UIChangedEvent));

        RegistEvent(GameEventTypes.GameOver.ToString(), new InvokeEvent(GameOver));
        RegistEvent(GameEventTypes.GameStart.ToString(), new InvokeEvent(GameStart));
        RegistEvent(GameEventTypes.GameLoaded.ToString(), new InvokeEvent(GameLoaded));
	}
}
