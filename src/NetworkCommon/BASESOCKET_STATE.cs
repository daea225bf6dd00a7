/*
 * Socket states in declaration order, so SOCKET_INITING is 0 and is what an unset field of this
 * type holds; SOCKET_ERROR is 4.
 */
namespace NetworkCommon
{
    /************************************************************************
     * 枚舉Socket基類的狀態
     * State: 實例初始化、綁定成功、監聽成功、連接中、錯誤
    /************************************************************************/
    public enum BASESOCKET_STATE
    {
        SOCKET_INITING,
        SOCKET_BINDING,
        SOCKET_LISTENING,
        SOCKET_CONNECTING,
        SOCKET_ERROR
    }
}
