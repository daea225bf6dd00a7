/*
 * Pooled command for the heartbeat reply. GetInstance stores the reply table in Data, and Excute
 * runs the base SingleCommand behaviour without reading it.
 */
using System.Collections;

public class CommandHeartBeatRespone : SingleCommand
{
    public Hashtable Data;
    private CommandHeartBeatRespone()
        : base(CommandPool.ComandType.CommandHeartBeatRespone)
    { }

    public static CommandHeartBeatRespone GetInstance(Hashtable theData)
    {
        CommandHeartBeatRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandHeartBeatRespone) as CommandHeartBeatRespone;
        if (command == null)
        {
            command = new CommandHeartBeatRespone();
        }
        command.Data = theData;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        base.Excute();
    }
}
