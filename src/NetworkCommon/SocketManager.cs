using System.Collections.Generic;

namespace NetworkCommon
{
	/// <summary>
	/// 连接池管理器
	/// </summary>
	public class SocketManager
	{
		public SocketManager ( )
		{
		}

		/// <summary>
		/// 连接池
		/// 分组统一，多消息只能连接分组连接
		/// </summary>
		public static Dictionary<int, BaseSocket> socketPool = new Dictionary<int, BaseSocket> ( );

		/// <summary>
		/// 通过id判断是否有socket在池子内
		/// </summary>
		/// <returns></returns>
		public static bool SocketCheck ( int id )
		{
			return socketPool.ContainsKey ( id );
		}

		/// <summary>
		/// 通过id寻找socket
		/// </summary>
		/// <returns>The find.</returns>
		/// <param name="id">Identifier.</param>
		public static BaseSocket SocketFind ( int id )
		{
			if ( SocketCheck ( id ) )
			{
				return socketPool[id];
			}
			return null;
		}

		/// <summary>
		/// 加入池子
		/// </summary>
		/// <returns><c>true</c>, if add was socketed, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		/// <param name="s">S.</param>
		public static bool SocketAdd ( int id, BaseSocket s )
		{
			// A null socket is rejected, and an id already in the pool keeps its existing socket;
			// both cases return false.
			if ( s == null )
			{
				return false;
			}
			if ( !socketPool.ContainsKey ( id ) )
			{
				socketPool[ id ] = s;
			}
			else
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// 去除池子内socket但是不close
		/// </summary>
		/// <returns><c>true</c>, if del was socketed, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		public static bool SocketDel ( int id )
		{
			if ( socketPool.ContainsKey ( id ) )
			{
				socketPool.Remove ( id );
				return true;
			}
			return false;
		}

		/// <summary>
		/// 去除池子内socket并连接close
		/// </summary>
		/// <returns><c>true</c>, if close was socketed, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		public static bool SocketClose ( int id )
		{
			if ( socketPool.ContainsKey ( id ) )
			{
				// The socket is closed while still reachable through the pool, then its entry is
				// dropped.
				socketPool[id].SocketClose ( );
				socketPool.Remove ( id );
				return true;
			}
			return false;
		}

		/// <summary>
		/// 清空池子内socket不进行close操作.
		/// </summary>
		public static void SocketDelAll ( )
		{
			socketPool.Clear ( );
		}

		/// <summary>
		/// 清除所有socket并close.
		/// </summary>
		public static void SocketCloseAll ( )
		{
			// Entries are not removed inside the loop, because changing the dictionary while
			// enumerating its keys throws; the pool is cleared afterwards instead.
			foreach ( int id in socketPool.Keys )
			{
				socketPool[id].SocketClose ( );
			}
			socketPool.Clear ( );
		}

		/// <summary>
		/// 发送Socket数据
		/// </summary>
		/// <returns><c>true</c>, if send was socketed, <c>false</c> otherwise.</returns>
		/// <param name="id">Identifier.</param>
		/// <param name="data">Data.</param>
		public static bool SocketSend ( int id, byte[] data )
		{
			if ( socketPool.ContainsKey ( id ) )
			{
				try
				{
					BaseSocket s = socketPool[ id ];
					s.SocketSend ( data, 0, data.Length );
					return true;
				}
				catch
				{
					// A failed send drops the entry without closing the socket, and the call
					// returns false.
					socketPool.Remove ( id );
				}
			}
			return false;
		}

		/// <summary>
		/// 群发数据
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="isBlock">Is block.</param>
		public static void SocketSend ( byte[] data, bool isBlock )
		{
			HashSet<int> failedSocketHashSet = new HashSet<int> ( );

			// Each socket's blocking mode is switched for this send only, then set back. Failed
			// ids are removed after the loop because the key collection cannot change during
			// enumeration; they are not closed.
			foreach ( int id in socketPool.Keys )
			{
				try
				{
					BaseSocket s = socketPool[ id ];
					bool bblock = s.IsBlock ( );
					s.IsBlock ( isBlock );
					s.SocketSend ( data, 0, data.Length );
					s.IsBlock ( bblock );
				}
				catch
				{
					failedSocketHashSet.Add ( id );
				}
			}

			foreach ( int id in failedSocketHashSet )
			{
				socketPool.Remove ( id );
			}
		}

		/// <summary>
		/// Broadcasts in blocking mode.
		/// </summary>
		public static void SocketSend ( byte[] data )
		{
			SocketSend ( data, true );
		}

		/// <summary>
		/// 通过组id发送Socket数据
		/// </summary>
		/// <param name="groupId">Group identifier.</param>
		/// <param name="data">Data.</param>
		/// <param name="isBlock">Is block.</param>
		public static void SocketSendByGroup ( int groupId, byte[] data, bool isBlock )
		{
			HashSet<int> closedSocketHashSet = new HashSet<int> ( );

			foreach ( int key in socketPool.Keys )
			{
				BaseSocket s = socketPool[ key ];
				try
				{
					if ( groupId == s.GetGroupId ( ) )
					{
						bool bblock = s.IsBlock ( );
						s.IsBlock ( isBlock );
						s.SocketSend ( data, 0, data.Length );
						s.IsBlock ( bblock );
					}

				}
				catch
				{
					// Unlike the broadcast, a failing socket in the group is closed as well as
					// dropped from the pool.
					s.SocketClose ( );
					closedSocketHashSet.Add ( key );
				}
			}

			foreach ( int key in closedSocketHashSet )
			{
				socketPool.Remove ( key );
			}
		}

		public static void SocketSendByGroup ( int groupId, byte[] data )
		{
			// Sends to the group in blocking mode.
			SocketSendByGroup ( groupId, data, true );
		}

		/// <summary>
		/// 通过组id关闭Socket数据
		/// </summary>
		/// <param name="groupId">Group identifier.</param>
		public static void SocketCloseByGroup ( int groupId )
		{
			HashSet<int> closedSocketHashSet = new HashSet<int> ( );

			// Matching ids are removed only after the loop, for the same enumeration reason as the
			// broadcast.
			foreach ( int key in socketPool.Keys )
			{
				if ( socketPool[ key ].GetGroupId ( ) == groupId )
				{
					socketPool[ key ].SocketClose ( );
					closedSocketHashSet.Add ( key );
				}
			}

			foreach ( int key in closedSocketHashSet )
			{
				socketPool.Remove ( key );
			}
		}
	}
}
