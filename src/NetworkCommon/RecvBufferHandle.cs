namespace NetworkCommon
{
/************************************************************************/
/* Socket接收數據之后的一個回調事件
/************************************************************************/
public delegate int RecvBufferHandle(byte[] recvBuffer, int length, BaseSocket socket);
}
