/*
 * Opens a TCP connection in the constructor and starts a background thread that reads packets
 * while the state stays connecting. Each packet begins with an 8-byte head whose DataLength gives
 * the packet's whole length. The whole packet, head included, goes to
 * ServiceManager.ResponseService on that receive thread. Sends go straight to the socket on the
 * caller's thread.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace NetworkCommon
{
	/// <summary>
	/// TCP连接: a receive thread reads whole packets (the head's DataLength is the whole packet's
	/// length, as BinPackageHelper.GetNetworkSendBuffer writes it) and hands each to ServiceManager.
	/// </summary>
	public class TcpSocket : BaseSocket
	{
		private Socket m_socket;
		private Thread m_recvThread;
		private int m_groupId;
		private BASESOCKET_STATE m_state = BASESOCKET_STATE.SOCKET_INITING;

		public TcpSocket ( IpInfo ipInfo, int groupId )
		{
			m_groupId = groupId;
			m_socket = new Socket ( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp );
			// Connect blocks, so the receive thread starts only after a successful connection.
			m_socket.Connect ( ipInfo.ip, ipInfo.port );
			m_state = BASESOCKET_STATE.SOCKET_CONNECTING;
			m_recvThread = new Thread ( RecvLoop );
			m_recvThread.IsBackground = true;
			m_recvThread.Start ( );
		}

		public override void SocketSend ( byte[] data, int offset, int size )
		{
			m_socket.Send ( data, offset, size, SocketFlags.None );
		}

		public override void SocketClose ( )
		{
			m_state = BASESOCKET_STATE.SOCKET_INITING;
			m_socket.Close ( );
		}

		public override bool IsBlock ( )
		{
			return m_socket.Blocking;
		}

		public override void IsBlock ( bool isBlock )
		{
			m_socket.Blocking = isBlock;
		}

		public override int GetGroupId ( )
		{
			return m_groupId;
		}

		private void RecvLoop ( )
		{
			byte[] head = new byte[8];
			try
			{
				while ( m_state == BASESOCKET_STATE.SOCKET_CONNECTING && RecvAll ( head, 0, head.Length ) )
				{
					int length = BinPackageHelper.BytesToStuct<BinaryHead> ( head ).DataLength;
					// A length under 8 still gives an 8-byte buffer, so nothing more is read.
					// DataLength 20 reads 12 further bytes.
					byte[] packet = new byte[Math.Max ( length, head.Length )];
					Array.Copy ( head, packet, head.Length );
					if ( !RecvAll ( packet, head.Length, packet.Length - head.Length ) )
					{
						break;
					}
					ServiceManager.ResponseService ( packet, this );
				}
			}
			catch ( Exception e )
			{
				// Errors are logged only while still connecting. SocketClose sets SOCKET_INITING
				// first, so the exception from closing stays silent.
				if ( m_state == BASESOCKET_STATE.SOCKET_CONNECTING )
				{
					m_state = BASESOCKET_STATE.SOCKET_ERROR;
					Common.CommonTrace.Log ( "TcpSocket: " + e.Message );
				}
			}
		}

		private bool RecvAll ( byte[] buffer, int offset, int size )
		{
			while ( size > 0 )
			{
				int read;
				try
				{
					read = m_socket.Receive ( buffer, offset, size, SocketFlags.None );
				}
				catch ( SocketException e )
				{
					// A send in non-blocking mode may leave the socket so for a moment.
					if ( e.SocketErrorCode != SocketError.WouldBlock ) throw;
					// The same range is retried after a 1 ms pause.
					Thread.Sleep ( 1 );
					continue;
				}
				if ( read == 0 )
				{
					// A zero-byte read means the peer closed, which ends the loop without logging.
					return false;
				}
				offset += read;
				size -= read;
			}
			return true;
		}
	}
}
