namespace NetworkCommon
{
    /************************************************************************/
    /* 包含有命令類型的代理，用于保存到自定義的Socket中
    /************************************************************************/
    public delegate void SaveResponseHandleToInvoke(byte[] dataBuffer, BaseSocket socket, int command);
}
