namespace NetworkCommon
{
    /************************************************************************/
    /* Socket的錯誤碼
    /************************************************************************/
    public enum SOCKET_CODE
    {
        /// <summary>
        /// SUCCESS is 0. The error codes follow as 1 through 7 in this order, so reordering them
        /// changes their values.
        /// </summary>
        SUCCESS = 0,// 成功
        ERROR_STATE, //出錯
        ERROR_SOCKET, //創建Socket出錯
        ERROR_BIND, //綁定端口出錯
        ERROR_CONNECT, //連接出錯
        ERROR_SEND, //發送出錯
        ERROR_RECV, //接受出錯
        ERROR_DATA, //數據出錯
    }
}
