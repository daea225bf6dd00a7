/*
 * Transport kind carried in IpInfo; SOCKET_TCP is 0, so an unset IpInfo reads as TCP.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /* Socket基類的類型
    /************************************************************************/
    public enum BASESOCKET_TYPE
    {
        SOCKET_TCP,
        SOCKET_UDP,
        SOCKET_UNKNOW
    }
}
