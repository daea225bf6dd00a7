/*
 * A lazily created singleton holding the game state shared by the managers: player and shop
 * models, the current level and level list, power-up timers and several flow flags. InitData must
 * run before PlayerModel, ShopModel or CurrentLevelList are used, as they stay null until then.
 * The login ID and password persist through PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelManager : NormalManager
{
    private static ModelManager m_instance;

    public PlayerModel PlayerModel;
    public LevelModel CurrLevelModel;

    public List<LevelModel> CurrentLevelList;

    public ShopModel ShopModel;
    public float XiangpiniTime;
    public float FanTime;

    public bool IsLoading;

    /// <summary>
    /// Queried from AndroidNetApi on each read, not cached.
    /// </summary>
    public bool IsNetPlayer
    {
        get
        {
            return AndroidNetApi.Instance.GetNetAvalible();
        }
    }
    public bool IsFirstTimeLogin;
    /// <summary>
    /// While false, SingleGameManagerScript ignores balloon clicks and prop use.
    /// </summary>
    public bool CanInGameHandler = true;
    /// <summary>
    /// Gates balloon spawning in SingleGameManagerScript.Update; its NewLevelEvent sets this false.
    /// </summary>
    public bool MakeBalloon = true;

    public bool IsSingleGamePlaying;

    public string PlayerID
    {
        get
        {
            return PlayerPrefs.GetString("AcountID12");
        }
        set
        {
            PlayerPrefs.SetString("AcountID12", value);
        }
    }

    public string PlayerPW
    {
        get
        {
            return PlayerPrefs.GetString("AcountPW");
        }
        set
        {
            PlayerPrefs.SetString("AcountPW", value);
        }
    }

    public int LoginDays;

    public bool IsGet;
    public bool HasLogin;

    public static ModelManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ModelManager();
            }
            return m_instance;
        }
    }


    #region override

    public override void InitData(params object[] data)
    {
        base.InitData();

        PlayerModel = new PlayerModel();
        PlayerModel.InitData();
        ShopModel = new ShopModel();
        ShopModel.InitData();
        CurrentLevelList = new List<LevelModel>();
        XiangpiniTime = 0;

    }

    public override void BindEvents()
    {
        
    }


    #endregion
}
