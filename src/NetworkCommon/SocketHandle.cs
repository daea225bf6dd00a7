/*
 * Socket event callbacks: SocketHandle takes any BaseSocket, while AcceptHandle's parameter type
 * means its handlers only receive a TcpSocket.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /* SOCKET的代理
    /*  1.SocketHandle: 不帶參數的Socket代理
    /*  2.AcceptHandle: Socket代理(代表用戶的TCPSOCKET)
    /************************************************************************/
    public delegate void SocketHandle(BaseSocket socket);

    public delegate void AcceptHandle(TcpSocket socket);
}
