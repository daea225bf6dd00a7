/*
 * Wraps the Unity player's current Android activity and forwards each call to it by method name
 * through JNI. The void methods pass their strings straight to the Java side, while GetNetAvalible
 * and GetIMSINum read a bool and a string back. A single instance is created lazily through
 * Instance. The constructor looks the activity up once, so every later call reuses the same
 * AndroidJavaObject.
 */
using UnityEngine;
public class AndroidNetApi
{
    AndroidJavaClass m_AndroidJavaClass;
    AndroidJavaObject m_AndroidJavaObject;
    public AndroidNetApi()
    {
        m_AndroidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // currentActivity is read only here. Each Call below resolves by name, so the activity
        // must define a method with that name and a matching argument list.
        m_AndroidJavaObject = m_AndroidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
    }
    private static AndroidNetApi _instance;
    public static AndroidNetApi Instance
    {
        get
        {
            // Created on first access, which is when the JNI lookup in the constructor runs.
            if (_instance == null)
            {
                _instance = new AndroidNetApi();
            }
            return _instance;
        }
    }

    //Unity调用 初始化插件数据（参数1：Unity端监听对象名称，参数2：Unity端监听方法名）
    public void Init(string listenerObjectName,string callBackFuntionName )
    {
        m_AndroidJavaObject.Call("init", listenerObjectName, callBackFuntionName);
    }

    //Unity调用 初始化计费数据
    public void InitAppInfo(string appID, string appKey)
    {
        m_AndroidJavaObject.Call("InitAppInfo", appID, appKey);
    }


    //Unity调用 显示提示信息
    public void ShowTips(string tipTittle, string tipContent)
    {
        m_AndroidJavaObject.Call("ShowTips", tipTittle, tipContent);
    }

    //计费接口
    public void BuyItemWithID(string itemID, string Uid)
    {
        m_AndroidJavaObject.Call("BuyItemWithID", itemID, Uid);
    }

    //计费接口
    public void BuyItem(string itemID)
    {
        m_AndroidJavaObject.Call("BuyItem", itemID);
    }

    //计费接口
    public void BuyItemWithAppInfo(string itemID, string appID, string appKey)
    {
        m_AndroidJavaObject.Call("BuyItemWithAppInfo", itemID, appID, appKey);
    }


    public bool GetNetAvalible()
    {
        return m_AndroidJavaObject.Call<bool>("GetNetAvalible");
    }

    public string GetIMSINum()
    {
        return m_AndroidJavaObject.Call<string>("GetIMSINum");
    }
}
