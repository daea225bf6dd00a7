using System.Collections.Generic;

namespace NetworkCommon
{
	/// <summary>
	/// 服务管理器: commands to the services that registered them, requests to the pooled sockets.
	/// </summary>
	public static class ServiceManager
	{
		private static Dictionary<int, Service> m_services = new Dictionary<int, Service> ( );

		public static void RegistService ( int command, Service service )
		{
			lock ( m_services )
			{
				m_services[ command ] = service;
			}
		}

		public static void UnRegistService ( int command )
		{
			lock ( m_services )
			{
				m_services.Remove ( command );
			}
		}

		/// <summary>
		/// Sends on the pooled socket whose id is the socket type; false when there is none or the
		/// send fails.
		/// </summary>
		public static bool RequestService ( int socketType, byte[] data )
		{
			return SocketManager.SocketSend ( socketType, data );
		}

		/// <summary>
		/// A received packet goes to the service registered for its head's command.
		/// </summary>
		public static void ResponseService ( byte[] dataBuffer, BaseSocket socket )
		{
			int command = BinPackageHelper.BytesToStuct<BinaryHead> ( dataBuffer ).CommandType;
			Service service;
			lock ( m_services )
			{
				m_services.TryGetValue ( command, out service );
			}
			if ( service != null )
			{
				service.SaveResponseHandleToInvoke ( dataBuffer, socket, command );
			}
		}
	}
}
