/*
 * Pooled command that sends the login service's RankAction request with no arguments; GetInstance
 * builds a fresh instance whenever the pool's result is null or not this class.
 */
using UnityEngine;

public class CommandGetRank : SingleCommand {
    private CommandGetRank(): base(CommandPool.ComandType.CommandGetRank){ }

    public static CommandGetRank GetInstance() {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetRank) as CommandGetRank;
        if (instance == null) {
            instance = new CommandGetRank();
        }
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {		
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.RankAction);
        base.Excute();
    }
}
