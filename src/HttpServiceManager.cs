/*
 * A lazily created single instance of an HttpService that owns a LoginService and hands queued
 * work to two invoker singletons. Requests go to HttpRequestInvoker together with the base class's
 * MyStartThread delegate. Responses go to HttpResponeInvoker with their handler, item ID, result
 * table and RET_TYPE.
 */
using System.Collections;
using UnityEngine;
using System.Threading;

public class HttpServiceManager : HttpService
{
	public LoginService _LoginService;
	private static HttpServiceManager m_instance;

	/// <summary>
	/// Private, so the only instance comes through Instance, which builds it on first access.
	/// </summary>
	private HttpServiceManager() {
		_LoginService = new LoginService ();
    }

 	public void init(){
	}

    public static HttpServiceManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new HttpServiceManager();
            }
            return m_instance;
        }
    }
	protected override void AddToRequestInvoker (ParameterizedThreadStart commondResponseHandle, object mparams) 
	{
		HttpRequestInvoker.Instance.Add (new StartThread (MyStartThread), commondResponseHandle, mparams);
	}

	protected override void AddToResponeInvoker (ResponeHandle commondResponseHandle, string ItemID, Hashtable responeHashtable, RET_TYPE theType) 
	{
		HttpResponeInvoker.Instance.Add (commondResponseHandle, ItemID, responeHashtable, theType);
	}
	protected override void RegisterEventHandler ()
	{
	}
}
