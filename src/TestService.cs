using UnityEngine;


using NetworkCommon;
/// <summary>
/// Demo Class
/// </summary>
public class TestService : Service
{
    public TestService()
    {
        RegisterService();

    }
   
    public override void ClearService()
    {
        base.ClearService();
    }

   public override void RegisterService()
    {
        base.RegisterService();
    }

    /// <summary>
    /// 消息事件
    /// </summary>
    /// <param name="dataBuffer"></param>
    /// <param name="socket"></param>
    /// <returns></returns>
    private CommandCallbackType GameResponseHandle(byte[] dataBuffer, BaseSocket socket)
    {
        Package package = new Package(dataBuffer);
        PackageHead head = package.Head;
      
        int theType = head.GetCommandType();
        Debug.Log("GetCommandType:" + package.Head.GetCommandType());


        return CommandCallbackType.Continue;
    }

    public override void BindEvents()
    {

    }
}
