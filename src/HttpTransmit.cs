/*
 * Moves HTTP work between threads and the Unity main thread. Callers on any thread queue requests
 * and responses under a lock. A component that survives scene loads drains both queues every
 * frame. Each queued request is handed to its StartThread delegate with its entry point and
 * values. Each queued response first goes to RequestExceptionCommand and then to its handler, so
 * handlers run on the main thread.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System;
using UnityEngine;

public class UnityInvokeRunScript : Fragment
{
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        // Responses are drained before requests in each frame, so a request started in this frame
        // cannot have its response handled until a later frame at the earliest.
        HttpResponeInvoker.Instance.DO();
        HttpRequestInvoker.Instance.DO();
        NetworkCommon.ResponseHandleInvoker.Instance.DO();
    }
}
/// <summary>
/// HTTPRequest 传输包
/// </summary>
public struct HttpRequestHandlerData
{
    /// <summary>
    /// Called as StartThread(RequestHandle, Values) when the request is drained;
    /// HttpService.MyStartThread has this shape.
    /// </summary>
    public StartThread StartThread { get; set; }
    public System.Threading.ParameterizedThreadStart RequestHandle { get; set; }
    public object Values { get; set; }
}
/// <summary>
/// HTTPRequest 过滤器
/// </summary>
public class HttpRequestInvoker
{
    private bool IsQueuePrecessing = false;

    #region 单例
    private static HttpRequestInvoker m_instance;
    public static HttpRequestInvoker Instance { get { if (m_instance == null) { m_instance = new HttpRequestInvoker(); } return m_instance; } }
    #endregion

    Queue<HttpRequestHandlerData> m_works = new Queue<HttpRequestHandlerData>();
    public void Add(StartThread ThreadHandler, System.Threading.ParameterizedThreadStart commondResponseHandle, object mparams)
    {
        lock (m_works)
        {
            m_works.Enqueue(new HttpRequestHandlerData() { RequestHandle = commondResponseHandle, StartThread = ThreadHandler, Values = mparams });
        }
    }

    public void DO()
    {
        if (!IsQueuePrecessing)
        {
            // Count is read without the lock. An item added just after this check is simply picked
            // up on a later frame.
            if (m_works.Count > 0)
            {
                IsQueuePrecessing = true;
                // 使用C#处理线程排序队列
                lock (m_works)
                {
                    // 逐个调用线程
                    foreach (HttpRequestHandlerData mResponeData in m_works)
                    {
                        mResponeData.StartThread(mResponeData.RequestHandle, mResponeData.Values);
                    }

                    m_works.Clear();
                }

                IsQueuePrecessing = false;
            }
        }
    }
}
/// <summary>
/// HttpRespone 传输包
/// </summary>
public struct HttpResponeHandlerData
{
    public ResponeHandle ResponeHandle { get; set; }
    public RET_TYPE NetRET { get; set; }
    public string ItemID { get; set; }
    public System.Collections.Hashtable RequestHT { get; set; }
}
/// <summary>
/// HtppReponse 过滤器
/// </summary>
public class HttpResponeInvoker
{
    private bool IsQueuePrecessing = false;

    #region 单例
    private static HttpResponeInvoker m_instance;
    public static HttpResponeInvoker Instance { get { if (m_instance == null) { m_instance = new HttpResponeInvoker(); } return m_instance; } }
    #endregion

    Queue<HttpResponeHandlerData> m_works = new Queue<HttpResponeHandlerData>();
    /// <summary>
    /// ItemID defaults to "", RequestHT to null and the result to RET_TYPE.SUSPEND when the caller
    /// passes only a handler.
    /// </summary>
    public void Add(ResponeHandle commondResponseHandle, string ItemID = "", System.Collections.Hashtable RequestHT = null, RET_TYPE theType = RET_TYPE.SUSPEND)
    {
        lock (m_works)
        {
            try
            {

                m_works.Enqueue(new HttpResponeHandlerData() { ResponeHandle = commondResponseHandle, ItemID = ItemID, RequestHT = RequestHT, NetRET = theType });
            }
            catch (System.Exception er)
            {
                UnityEngine.Debug.Log(er);
            }
        }
    }

    /// <summary>
    /// Runs callbacks on the main thread. ShowException sees each result before its handler does,
    /// and entries with a null handler are dropped without notice. A handler that throws is
    /// logged and the rest still run.
    /// </summary>
    public void DO()
    {
        if (!IsQueuePrecessing)
        {
            if (m_works.Count > 0)
            {
                IsQueuePrecessing = true;
                // 使用C#处理线程排序队列
                lock (m_works)
                {
                    // 逐个调用线程

                    foreach (HttpResponeHandlerData mResponeData in m_works)
                    {

                        if (mResponeData.ResponeHandle != null)
                        {
                            try
                            {
                                RequestExceptionCommand.GetInstance().ShowException(mResponeData.NetRET);
                                mResponeData.ResponeHandle(mResponeData.ItemID, mResponeData.RequestHT, mResponeData.NetRET);
                            }
                            catch (System.Exception er)
                            {
                                UnityEngine.Debug.Log(er);
                            }
                        }
                    }

                    // Still under the lock, so only entries that were seen in the loop are
                    // cleared, including those skipped for a null handler.
                    m_works.Clear();
                }

                IsQueuePrecessing = false;
            }
        }
    }
}
