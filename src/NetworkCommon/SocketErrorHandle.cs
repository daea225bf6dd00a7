namespace NetworkCommon
{
    /************************************************************************/
    /* Socket出錯時的代理
    /************************************************************************/
    public delegate void SocketErrorHandle(BaseSocket socket);
}
