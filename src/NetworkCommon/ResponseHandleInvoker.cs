using System.Collections.Generic;

namespace NetworkCommon
{
	/// <summary>
	/// Socket replies queued from any thread and run on the main thread by DO.
	/// </summary>
	public class ResponseHandleInvoker
	{
		private struct ResponseHandleData
		{
			public CommondResponseHandle Handle;
			public byte[] DataBuffer;
			public BaseSocket Socket;
		}

		// Made at once: the receive threads and the main thread may both ask for it first.
		private static ResponseHandleInvoker m_instance = new ResponseHandleInvoker ( );
		public static ResponseHandleInvoker Instance { get { return m_instance; } }

		private Queue<ResponseHandleData> m_works = new Queue<ResponseHandleData> ( );

		public void Add ( CommondResponseHandle handle, byte[] dataBuffer, BaseSocket socket )
		{
			lock ( m_works )
			{
				m_works.Enqueue ( new ResponseHandleData ( ) { Handle = handle, DataBuffer = dataBuffer, Socket = socket } );
			}
		}

		public void DO ( )
		{
			ResponseHandleData[] works;
			lock ( m_works )
			{
				works = m_works.ToArray ( );
				m_works.Clear ( );
			}
			foreach ( ResponseHandleData work in works )
			{
				work.Handle ( work.DataBuffer, work.Socket );
			}
		}
	}
}
