/*
 * Lets a service tie command codes to response handlers and send requests through ServiceManager
 * under its SocketInfoType. AddServiceHandle registers this service with ServiceManager for a
 * command and stores the handler. SaveResponseHandleToInvoke looks up that handler and queues it
 * with the data and socket on ResponseHandleInvoker. ClearService undoes every registration.
 */
using System.Collections.Generic;
using NetworkCommon;

public delegate void CommondResponseHandle(byte[] data,BaseSocket socket);

public enum SERVICE_CODE
{
    SUCCESS = 1,
    ERROR_NOFOUND = 0,
}

namespace NetworkCommon
{
/// <summary>
/// 业务类
/// </summary>
public abstract partial class Service : NormalNotifier
{
	protected int SocketInfoType;
	/// <summary>
	/// Holds one handler per command; adding a command again replaces its handler.
	/// </summary>
	protected Dictionary<int,CommondResponseHandle> RegistServices = new Dictionary<int,CommondResponseHandle>();
	public Service()
	{
		SocketInfoType = 0;
	}

	public Service(int sType)
	{
		SocketInfoType = sType;
    }

	/// <summary>
	/// 获取SocketIdute.
	/// </summary>
	/// <returns>The socket type.</returns>
	public int GetSocketType()
	{
		return SocketInfoType;
	}

	/// <summary>
	/// 页面发起请求
	/// </summary>
	public SERVICE_CODE Request ( byte[] data )
	{
		SERVICE_CODE eCode = SERVICE_CODE.SUCCESS;

		// A false result from ServiceManager is reported as ERROR_NOFOUND.
		if ( !ServiceManager.RequestService ( SocketInfoType, data ) )
		{
			eCode = SERVICE_CODE.ERROR_NOFOUND;
		}

		return eCode;
	}

	/// <summary>
	/// 页面关闭时 attachListener 对应 detachListener
	/// </summary>
	public virtual void ClearService()
	{
		// The keys are unregistered before Clear, because afterwards they are gone.
		foreach ( int cmdtype in RegistServices.Keys )
		{
			ServiceManager.UnRegistService ( cmdtype );
		}
		RegistServices.Clear ( );
		ClearEventHandler ( );
	}

	/// <summary>
	/// 添加需要监听的服务代码
	/// </summary>
	public virtual void RegisterService()
	{
	}

	/// <summary>
	/// 增加谁谁监听某个服务请求的回调
	/// </summary>
	public virtual void AddServiceHandle ( int command, CommondResponseHandle handle )
	{
		ServiceManager.RegistService( command, this);
		RegistServices [ command ] = handle;
	}

	public virtual void AddToInvoker( CommondResponseHandle commondResponseHandle, byte[] dataBuffer, BaseSocket socket)
	{
		ResponseHandleInvoker.Instance.Add ( commondResponseHandle, dataBuffer, socket );
	}

	public virtual void SaveResponseHandleToInvoke( byte[] dataBuffer, BaseSocket socket, int cmdtype)
	{
		// Data for a command with no handler is dropped.
		if ( RegistServices.ContainsKey ( cmdtype ) )
		{
			AddToInvoker ( RegistServices[ cmdtype ], dataBuffer, socket );
		}
	}
}
}
