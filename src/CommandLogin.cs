/*
 * Pooled command carrying an ID and PW: GetInstance writes both onto a reused or new instance,
 * replacing values left from earlier use, and Excute passes them to LoginAction before calling
 * base.Excute.
 */
using UnityEngine;

public class CommandLogin : SingleCommand {
    private string ID;
    private string PW;

    private CommandLogin(): base(CommandPool.ComandType.CommmandLogin){ }

    public static CommandLogin GetInstance(string id, string pw) {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommmandLogin) as CommandLogin;
        if (instance == null) {
            instance = new CommandLogin();
        }

        instance.ID = id;
        instance.PW = pw;
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {
		HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.LoginAction, ID, PW);
        base.Excute();
    }
}
