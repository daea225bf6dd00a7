/*
 * Value holding an endpoint's ip, port and transport kind; it is copied on assignment, and a
 * default instance has a null ip, port 0 and SOCKET_TCP.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /*  結構體存放 IP地址、端口、類型
    /*  IpInfo(IP地址，端口，類型)
    /************************************************************************/
    public struct IpInfo
    {
        public string ip;
        public int port;
        public BASESOCKET_TYPE baseType;
    }
}
