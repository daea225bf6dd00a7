/*
 * Demo service that registers itself when constructed. GameResponseHandle parses a received byte
 * buffer into a BinPackage, reads the command number from its head, logs it and always returns
 * Continue. ClearService and RegisterService only call the base, and BindEvents does nothing.
 */
using UnityEngine;


using NetworkCommon;
/// <summary>
/// Demo Class
/// </summary>
public class TestService : Service
{
    public TestService()
    {
        // Registration happens in the constructor, so every new instance registers at once.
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
        // The buffer must parse into a package with a head, since the head is read right away.
        BinPackage package = BinPackageHelper.ParseReceiveData(dataBuffer);
        BinaryHead head = package.Head;
      
        int theType = head.GetCommand();
        Debug.Log("GetCommandType:" + package.Head.GetCommand());


        // Continue is returned for any command number.
        return CommandCallbackType.Continue;
    }

    public override void BindEvents()
    {

    }
}
