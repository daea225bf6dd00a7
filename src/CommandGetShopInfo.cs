/*
 * Pooled command that sends ShopAction with no arguments before calling base.Excute; GetInstance
 * falls back to a new instance when the pool yields null or an object of another class.
 */
using UnityEngine;

public class CommandGetShopInfo : SingleCommand {
    private CommandGetShopInfo(): base(CommandPool.ComandType.CommandGetShopInfo){ }

    public static CommandGetShopInfo GetInstance() {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetShopInfo) as CommandGetShopInfo;
        if (instance == null) {
            instance = new CommandGetShopInfo();
        }
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {		
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.ShopAction);
        base.Excute();
    }
}
