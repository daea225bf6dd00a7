/// <summary>
/// Base class for services that call a game server over HTTP. Request packs its arguments into a
/// Hashtable and passes it, with a thread entry point, to the subclass's AddToRequestInvoker.
/// MyStartThread runs such an entry point on a new thread. RequestAction makes one blocking server
/// call and turns the reply into a RET_TYPE plus the reply table. Uid, Sid, the login failure count
/// and the cached secret are static, so every subclass shares them.
/// </summary>
public abstract class HttpService : NormalNotifier
{
    public static bool HasLoadNetData;
    #region 密匙,sid,uid
    protected static int LoginFailedTime = 0;
    public static string Uid = string.Empty;
    protected static string Sid = string.Empty;
    private static string m_secret = string.Empty;

    /// <summary>
    /// Computed on first read and then cached. The fixed string's bytes are hashed with MD5 and
    /// written as lowercase hex without dashes, and that text is hashed and formatted the same way
    /// again. Encoding.Default depends on the platform, so the hashed bytes can differ between
    /// runtimes.
    /// </summary>
    protected static string Secret
    {
        get
        {
            if (m_secret == string.Empty)
            {

                byte[] temp = System.Text.Encoding.Default.GetBytes("YOUR_APP_SECRET".Trim());
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] md5_1 = md5.ComputeHash(temp);
                byte[] md5_2 = md5.ComputeHash(System.Text.Encoding.Default.GetBytes(System.BitConverter.ToString(md5_1).Replace("-", string.Empty).ToLower()));
                m_secret = System.BitConverter.ToString(md5_2).Replace("-", string.Empty).ToLower();
            }
            return m_secret;
        }
    }
    #endregion

    /// <summary>
    /// RegisterEventHandler is a virtual call from the base constructor, so the override runs
    /// before the derived constructor body.
    /// </summary>
    public HttpService()
    {
        RegisterEventHandler();
    }

    #region Abstract
    protected abstract void RegisterEventHandler();

    protected abstract void AddToRequestInvoker(System.Threading.ParameterizedThreadStart commondResponseHandle, object mparams);

    protected abstract void AddToResponeInvoker(ResponeHandle commondResponseHandle, string ItemID, System.Collections.Hashtable responeHashtable, RET_TYPE theType);
    #endregion

    public void Request(System.Threading.ParameterizedThreadStart theHandle, params object[] objs)
    {
        System.Collections.Hashtable theHashtable = new System.Collections.Hashtable();
        // Each argument is keyed by its position, so Request(h, "a", 5) passes {0: "a", 1: 5}, and
        // no arguments give an empty table.
        for (int i = 0; i < objs.Length; i++)
        {
            theHashtable.Add(i, objs[i]);
        }
        AddToRequestInvoker(theHandle, theHashtable);
    }

    protected void MyStartThread(System.Threading.ParameterizedThreadStart act, object obj)
    {
        System.Threading.Thread m_NetAPIEngineThread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(act.Invoke));
        m_NetAPIEngineThread.Start(obj);
    }

    protected RET_TYPE RequestAction(string Service, string actionName, System.Collections.Hashtable paramTable, out System.Collections.Hashtable webCallTable, bool isShowLoad = true)
    {
        try
        {
            string SHA = string.Empty;
            #region 传入数据
            // The text handed to the sender is the service name, then the action name, then
            // paramTable as JSON; nothing is appended when paramTable is null.
            SHA = SHA + Service + actionName + ((paramTable != null) ? JsonConvertor<System.Collections.Hashtable>.Object2Json(paramTable) : string.Empty);
            #endregion

            System.Collections.Hashtable postHashtable = new System.Collections.Hashtable();
            postHashtable.Add("Uin", Uid);
            postHashtable.Add("Sid", Sid);
            postHashtable.Add("Secret", Secret);
            postHashtable.Add("service", Service);
            postHashtable.Add("action", actionName);
            postHashtable.Add("key", PlayerSetting.UserKey);
            postHashtable.Add("params", JsonConvertor<System.Collections.Hashtable>.Object2Json(paramTable));
            postHashtable.Add("from", "android");

            // IsLoading takes the value of isShowLoad for the call and is reset afterwards only
            // when it was true.
            ModelManager.Instance.IsLoading = isShowLoad;
            System.Collections.Hashtable resultHashtable = GameNet.GameNetSender.HttpSender<System.Collections.Hashtable>.RequstServerDTY(SHA);
            if (isShowLoad) { ModelManager.Instance.IsLoading = false; }

            if (resultHashtable == null)
            { webCallTable = null; return RET_TYPE.ERROR_NO_DATA; }

            // A ret of 0 gives SUCESS and any other number is cast, so ret "3" gives (RET_TYPE)3
            // with the reply still returned. A null reply, a missing ret or any exception,
            // including a non-numeric ret in int.Parse, yields a null table.
            if (resultHashtable.ContainsKey("ret"))
            {
                int theType = int.Parse(resultHashtable["ret"].ToString());
                if (theType == 0)
                { webCallTable = resultHashtable; return RET_TYPE.SUCESS; }
                else
                { webCallTable = resultHashtable; return (RET_TYPE)theType; }
            }
            else
            { webCallTable = null; return RET_TYPE.ERROR_NO_RET; }
        }
        catch (System.Exception)
        { webCallTable = null; return RET_TYPE.ERROR_EXCEPTION; }
    }

    public override void BindEvents()
    {

    }

}
