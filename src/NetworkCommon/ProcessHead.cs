namespace NetworkCommon
{
/************************************************************************/
/* 實現一個處理包頭的代理
/************************************************************************/
public delegate int ProcessHead(byte[] recvBuffer, int length, out int main, out int sub);
}
