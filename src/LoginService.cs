/*
 * Builds HTTP requests for each server action and turns the results into commands. Each Action
 * method converts its argument into a Hashtable read with string keys "0", "1" and so on. It calls
 * RequestAction with a path and a query string, which mostly carries the static HttpService.Uid
 * and Sid. It then queues the matching Respone handler with the result in HttpResponeInvoker. Most
 * handlers act only on SUCESS and pass the parsed "data" on to a command. Login success stores Uid
 * and Sid for the later requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using LitJson;

public class LoginService : HttpService
{
    /// <summary>
    /// Requests go through HttpRequestInvoker with MyStartThread as the thread entry, together with
    /// the response callback and its parameters.
    /// </summary>
    protected override void AddToRequestInvoker(ParameterizedThreadStart commondResponseHandle, object mparams)
    {
        HttpRequestInvoker.Instance.Add(this.MyStartThread, commondResponseHandle, mparams);
    }

    protected override void AddToResponeInvoker(ResponeHandle commondResponseHandle, string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        // Handling is deferred: the handler, item id, result table and result type are queued for
        // HttpResponeInvoker to dispatch.
        HttpResponeInvoker.Instance.Add(commondResponseHandle, ItemID, responeHashtable, theType);
    }

    public void LoginAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();
        // The argument table uses string keys, but this table stores the user name under the
        // integer key 0.
        paramHashtable.Add(0,myHashtable["0"].ToString());

        Hashtable resultHashtable;
        // For user "a" and password "b" the query is "user=a&password=b&".
        RET_TYPE theType = RequestAction("Login/?", "user=" + myHashtable["0"].ToString()
            +"&password="+myHashtable["1"].ToString()+"&", paramHashtable, out resultHashtable, true);

        // The user name travels as the ItemID, although LoginRespone does not read it.
        AddToResponeInvoker(new ResponeHandle(LoginRespone), myHashtable["0"].ToString(), resultHashtable, theType);
    }
    public void AutoRegistAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // The request sends only the IMSI taken from key "0", and the handler receives an empty
        // ItemID.
        RET_TYPE theType = RequestAction("AutoRegister/?", "IMSI=" + myHashtable["0"].ToString(), paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(AutoRegistRespone),string.Empty, resultHashtable, theType);
    }

    public void GameStartAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // The query ignores the argument. Key "0" is still required, because it is forwarded as
        // the ItemID that GameStartRespone hands to its command.
        RET_TYPE theType = RequestAction("GameStart/?", "uid=" + HttpService.Uid 
            + "&skey=" + HttpService.Sid + "&", paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(GameStartRespone), myHashtable["0"].ToString(), resultHashtable, theType);
    }

    public void ShopAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // The goods list request sends no query string and no uid or skey.
        RET_TYPE theType = RequestAction("Goods/?", string.Empty , paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(ShopRespone), string.Empty, resultHashtable, theType);
    }
    public void RankAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        RET_TYPE theType = RequestAction("Rank/?", "uid=" + HttpService.Uid + "&skey=" + HttpService.Sid + "&", paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(RankRespone), string.Empty, resultHashtable, theType);
    }
    public void GameOverAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // Key "0" supplies BalloonCount and key "1" supplies param, so both must be present.
        RET_TYPE theType = RequestAction("GameOver/?", "uid=" + HttpService.Uid + "&skey=" + HttpService.Sid + "&BalloonCount=" + myHashtable["0"].ToString() + "&param=" + myHashtable["1"].ToString(), paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(GameOverRespone), string.Empty, resultHashtable, theType);
    }
    public void DataRecoveryAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        RET_TYPE theType = RequestAction("DataRecovery/?", "uid=" + HttpService.Uid + "&skey=" + HttpService.Sid + "&param=" + myHashtable["0"].ToString(), paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(DataRecoveryRespone), string.Empty, resultHashtable, theType);
    }
    public void GetDaylyGiftAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // Like the goods request, the daily gift request sends no session values.
        RET_TYPE theType = RequestAction("DaylyGift/?", string.Empty, paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(DaylyGiftRespone), string.Empty, resultHashtable, theType);
    }
    public void LoginRewardAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        RET_TYPE theType = RequestAction("LoginReward/?","uid=" + HttpService.Uid + "&skey=" + HttpService.Sid, paramHashtable, out resultHashtable, true);

        AddToResponeInvoker(new ResponeHandle(LoginRewardRespone), string.Empty, resultHashtable, theType);
    }
    
    public void HeartBeatAction(object obj)
    {
        Hashtable myHashtable = ObjectConvertor<object>.Object2Hashtable(obj);
        Hashtable paramHashtable = new Hashtable();

        Hashtable resultHashtable;
        // HeartBeat is the only request here that passes false as the final argument.
        RET_TYPE theType = RequestAction("HeartBeat/?", "uid=" + HttpService.Uid + "&skey=" + HttpService.Sid, paramHashtable, out resultHashtable, false);

        AddToResponeInvoker(new ResponeHandle(HeartBeatRespone), string.Empty, resultHashtable, theType);
    }
    //------------------------------------------- RESPONSE --------------------------------------

    private void LoginRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The "data" value is serialized back to JSON and parsed into a Hashtable, which must
            // hold "uid" and "skey".
            Hashtable myHashtable = JsonConvertor<Hashtable>.Json2Object(JsonConvertor<object>.Object2Json(responeHashtable["data"]));
            HttpService.Uid = myHashtable["uid"].ToString();
            HttpService.Sid = myHashtable["skey"].ToString();

            // The command receives the whole data table, not only the session values.
            CommandLoginRespone.GetInstance(myHashtable).Excute();
        }
        else if (theType == RET_TYPE.ERROR_ACOUNT_NOT_EXSIST)
        {
            // A missing account and a wrong password are handled the same way: a new account is
            // auto-registered, not shown as an error.
            CommandAutoRegist.GetInstance().Excute();
        }
        else if (theType == RET_TYPE.ERROR_WRONG_PASS_WORD)
        {
            CommandAutoRegist.GetInstance().Excute();
        }
        else
        {
            // Any other failure re-runs the login command at once with the stored credentials; no
            // count or delay limits this here.
            CommandLogin.GetInstance(ModelManager.Instance.PlayerID,ModelManager.Instance.PlayerPW).Excute();
        }
    }
    private void AutoRegistRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            Hashtable myHashtable = JsonConvertor<Hashtable>.Json2Object(JsonConvertor<object>.Object2Json(responeHashtable["data"]));
            // The server-issued user name and password replace the stored credentials before they
            // are used for the next login.
            ModelManager.Instance.PlayerID = myHashtable["user"].ToString();
            ModelManager.Instance.PlayerPW = myHashtable["password"].ToString();

            // Only the uid is stored here; the skey comes from the login that follows. A failed
            // registration does nothing.
            HttpService.Uid = myHashtable["uid"].ToString();
            CommandLogin.GetInstance(ModelManager.Instance.PlayerID, ModelManager.Instance.PlayerPW).Excute();
        }
    }

    private void GameStartRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // Only the ItemID from GameStartAction reaches the command; the response body is not
            // read.
            CommandGameStartRespone.GetInstance(ItemID).Excute();
        }
    }
    private void ShopRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            JsonReader reader = new JsonReader(JsonConvertor<object>.Object2Json(responeHashtable["data"]));
            // "data" must be a JSON array, which LitJson maps to one Hashtable per element.
            List<Hashtable> theResult = JsonMapper.ToObject <List<Hashtable>>(reader);

            CommandGetShopInfoRespone.GetInstance(theResult).Excute();
        }
    }
    private void RankRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            Hashtable result;
            // When "data" is missing, an empty table is used, so a successful response always
            // reaches the command.
            if (responeHashtable.ContainsKey("data"))
            {
                JsonReader reader = new JsonReader(JsonMapper.ToJson(responeHashtable["data"]));

                result = JsonMapper.ToObject<Hashtable>(reader);

            }
            else
            {
                result = new Hashtable();
            }
            CommandGetRankRespone.GetInstance(result).Excute();
        }
        else
        {
            // On failure the server's "desc" text is only logged, and no command runs.
            string msg = responeHashtable["desc"].ToString();
            Debug.Log(msg);
        }
    }
    private void GameOverRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            // The whole response table is passed on, not just its "data".
            CommandGameOverRespone.GetInstance(responeHashtable).Excute();
        }
    }
    private void DataRecoveryRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            Hashtable result;
            if (responeHashtable.ContainsKey("data"))
            {
                // Same pattern as RankRespone: present "data" is parsed, missing "data" gives an
                // empty table, and failure is ignored.
                JsonReader reader = new JsonReader(JsonMapper.ToJson(responeHashtable["data"]));

                result = JsonMapper.ToObject<Hashtable>(reader);

            }
            else
            {
                result = new Hashtable();
            }

            CommandDataRecoveryRespone.GetInstance(result).Excute();
        }
    }
    private void DaylyGiftRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            List<Hashtable> result;
            if (responeHashtable.ContainsKey("data"))
            {
                JsonReader reader = new JsonReader(JsonMapper.ToJson(responeHashtable["data"]));

                // Here "data" is parsed as a list, one Hashtable per daily gift entry.
                result = JsonMapper.ToObject<List<Hashtable>>(reader);

            }
            else
            {
                result = new List<Hashtable>();
            }

            CommandDaylyGiftRespone.GetInstance(result).Excute();
        }


    }
    private void LoginRewardRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            Hashtable result;
            if (responeHashtable.ContainsKey("data"))
            {
                JsonReader reader = new JsonReader(JsonMapper.ToJson(responeHashtable["data"]));

                result = JsonMapper.ToObject<Hashtable>(reader);

            }
            else
            {
                result = new Hashtable();
            }
            
            // The parsed reward table goes to the reward command; failures are ignored.
            CommandGetRewardRespone.GetInstance(result).Excute();
        }


    }

    private void HeartBeatRespone(string ItemID, Hashtable responeHashtable, RET_TYPE theType)
    {
        if (theType == RET_TYPE.SUCESS)
        {
            Hashtable result;
            if (responeHashtable.ContainsKey("data"))
            {
                JsonReader reader = new JsonReader(JsonMapper.ToJson(responeHashtable["data"]));

                result = JsonMapper.ToObject<Hashtable>(reader);

            }
            else
            {
                result = new Hashtable();
            }

            // Heartbeat results go to their own command only on success.
            CommandHeartBeatRespone.GetInstance(result).Excute();
        }


    }

    /// <summary>
    /// This service registers no event handlers.
    /// </summary>
    protected override void RegisterEventHandler()
    {

    }
}
