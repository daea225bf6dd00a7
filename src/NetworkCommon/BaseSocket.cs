/*
 * Declares what every socket in NetworkCommon offers: sending a byte range, closing, reading or
 * setting its blocking mode, and reporting its group id.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /* Socket基類: 發送、關閉、阻塞模式、分組
    /************************************************************************/
    public abstract class BaseSocket
    {
        public abstract void SocketSend ( byte[] data, int offset, int size );

        public abstract void SocketClose ( );

        /// <summary>
        /// The socket's blocking mode.
        /// </summary>
        public abstract bool IsBlock ( );

        public abstract void IsBlock ( bool isBlock );

        public abstract int GetGroupId ( );
    }
}
