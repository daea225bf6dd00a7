/*
 * Declares a command callback that gets the received bytes and their socket and returns one of
 * three CommandCallbackType values, Continue at 0, Pause at 1 and Stop at 2; what each value leads
 * to is up to the code that invokes the handler.
 */
namespace NetworkCommon
{
    /************************************************************************/
    /* 函數調用的類型
    /************************************************************************/
    public enum CommandCallbackType
    {
        Continue,
        Pause,
        Stop,
    }

    /************************************************************************/
    /* 命令的代理
    /************************************************************************/
    public delegate CommandCallbackType CommondResponseHandle(byte[] dataBuffer, BaseSocket socket);
}
