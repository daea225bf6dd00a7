/*
 * Pooled command with no arguments: GetInstance takes the pool's instance for this type, building
 * a new one when the pool gives null or another class, and Excute sends GetDaylyGiftAction before
 * calling base.Excute.
 */
using UnityEngine;

public class CommandGetDalyList : SingleCommand {
    private CommandGetDalyList(): base(CommandPool.ComandType.CommandGetDalyList){ }

    public static CommandGetDalyList GetInstance() {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetDalyList) as CommandGetDalyList;
        if (instance == null) {
            instance = new CommandGetDalyList();
        }
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {		
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.GetDaylyGiftAction);
        base.Excute();
    }
}
