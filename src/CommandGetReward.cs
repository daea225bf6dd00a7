/*
 * Pooled command that sends LoginRewardAction with no arguments and then calls base.Excute;
 * GetInstance reuses the pool's instance for this type or creates one when that is null or another
 * class.
 */
using UnityEngine;

public class CommandGetReward : SingleCommand {
    private CommandGetReward(): base(CommandPool.ComandType.CommandGetReward){ }

    public static CommandGetReward GetInstance() {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetReward) as CommandGetReward;
        if (instance == null) {
            instance = new CommandGetReward();
        }
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {		
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.LoginRewardAction);
        base.Excute();
    }
}
