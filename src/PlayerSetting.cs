/*
 * Static store of player state and settings. Session values are plain static fields, while
 * PlatformID, IsSound, IsMusic and Sensitivity load from PlayerPrefs on first read, cache the
 * result in a field whose starting value marks it unloaded, and write back to PlayerPrefs on set.
 * Daily reward coins come from a seven-entry table.
 */
using UnityEngine;

public class PlayerSetting  {
    public static bool IsGuide = false;
    public static bool IsGetDaylyPrize = false;
    public static int LoginTimes = 0;
    public static string UserKey = string.Empty;
    public static string UserURL = string.Empty;
    public static string UserNickName = string.Empty;
    public static string GameID = string.Empty;
    public static int ServerTime = 0;
    public static int GetTheDayReward(int day)
    {
        // Days 1 to 7 index the table directly, e.g. day 3 gives 1200; day 0, negative days and
        // days past 7 all give the last entry, 5000.
        if (day <= 7 && day >= 1)
        {
            return m_rewardCoins[day - 1];
        }
        return m_rewardCoins[6];
    }
    public static int RewardCoin
    {
        get {

            // Same rule applied to LoginTimes, e.g. LoginTimes still at 0 gives 5000.
            if (LoginTimes <= 7 && LoginTimes >= 1)
            {
                return m_rewardCoins[LoginTimes - 1];
            }
            return m_rewardCoins[6];
        }
    }
    static int[] m_rewardCoins = new int[]{ 500,800,1200,1800,2500,3500,5000};
    static string m_platformID = string.Empty;
    public static string PlatformID
    {
        get {
            // An empty string means not loaded yet; once filled, the value is kept for the rest of
            // the run.
            if (m_platformID == string.Empty)
            {
                if (PlayerPrefs.HasKey("IDKey"))
                {
                    m_platformID = PlayerPrefs.GetString("IDKey");
                }
                else
                {
                    // Random.Range with ints excludes its upper bound, so values run from 1 to
                    // 99999998; D8 pads to eight digits, e.g. 42 becomes 00000042. Saving it lets
                    // later runs reuse the same ID.
                    m_platformID = Random.Range(1, 99999999).ToString("D8");
                    PlayerPrefs.SetString("IDKey", m_platformID);
                }
            }
            return m_platformID;
        } 
    }
    public static string Version = "1.0";
    static int m_isSound = -1;
    public static bool IsSound
    {
        get
        {
            // -1 means not read yet; with no saved key sound defaults to on, and any saved value
            // other than 1 reads as off.
            if (m_isSound == -1)
            {
                m_isSound = 1;
                if (PlayerPrefs.HasKey("IsSound"))
                {
                    m_isSound = PlayerPrefs.GetInt("IsSound");
                }
            }
            return m_isSound == 1;
        }
        set {
            m_isSound = value ? 1 : 0;
            PlayerPrefs.SetInt("IsSound", m_isSound);
        }
    }

    static int m_isMusic = -1;
    public static bool IsMusic
    {
        get { 

            // Same scheme as IsSound: -1 means not read yet, a missing key defaults to on, and
            // only a stored 1 reads as on.
            if(m_isMusic == -1)
            {
                m_isMusic = 1;
                if (PlayerPrefs.HasKey("IsMusic"))
                {
                    m_isMusic = PlayerPrefs.GetInt("IsMusic");
                }
            }
            return m_isMusic == 1;
        }
        set {
            m_isMusic = value ? 1 : 0;
            PlayerPrefs.SetInt("IsMusic", m_isMusic);
            
        }
    }

    static float m_sensitivity = -1;
    public static float Sensitivity
    {
        get
        {
            // -1 means not read yet; with no saved key sensitivity defaults to 1.
            if (m_sensitivity == -1)
            {
                m_sensitivity = 1;
                if (PlayerPrefs.HasKey("Sensitivity"))
                {
                    m_sensitivity = PlayerPrefs.GetFloat("Sensitivity");
                }
            }
            return m_sensitivity;
        }
        set {
            m_sensitivity = value;
            PlayerPrefs.SetFloat("Sensitivity", m_sensitivity);
        }
    }

}
