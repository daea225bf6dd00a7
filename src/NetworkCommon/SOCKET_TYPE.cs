/*
 * Values run 0 to 3 in declaration order, so SOCKET_DEFAULT is what an unset field of this type
 * holds.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /*  Socket類型(用於斷開命令)
    /************************************************************************/
    public enum SOCKET_TYPE
    {
        SOCKET_DEFAULT,
        SOCKET_CLIENT,
        SOCKET_SERVER,
        SOCKET_ALL
    }
}
