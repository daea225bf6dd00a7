/*
 * Result codes for service calls: SUCCESS is 0 and each error follows in turn as 1 through 4.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /* SERVICE的錯誤碼
    /************************************************************************/
    public enum SERVICE_CODE
    {
        SUCCESS = 0, //成功
        ERROR_NOFOUND, //找不到
        ERROR_EXIST, //已存在
        ERROR_NOCONF, //未配置
        ERROR_CONNECT // 連接出錯
    }
}
