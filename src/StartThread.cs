using System.Threading;

/************************************************************************/
/* 實現用於反射使用的線程實現
/************************************************************************/
public delegate void StartThread(ParameterizedThreadStart handle, object obj);
