/*
 * Pooled command that sends HeartBeatAction with no arguments and then calls base.Excute;
 * GetInstance reuses a pooled instance of this type or builds a new one when none fits.
 */
using UnityEngine;

public class CommandHeartBeat : SingleCommand {
    private CommandHeartBeat(): base(CommandPool.ComandType.CommandHeartBeat){ }

    public static CommandHeartBeat GetInstance() {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandHeartBeat) as CommandHeartBeat;
        if (instance == null) {
            instance = new CommandHeartBeat();
        }
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {		
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.HeartBeatAction);
        base.Excute();
    }
}
