
/// <summary>
/// Pooled command that asks the server to auto-register. Excute passes the value from GetIMSINum to
/// the login service's AutoRegistAction through HttpServiceManager, then runs base.Excute. The
/// command carries no state of its own.
/// </summary>
public class CommandAutoRegist : SingleCommand
{
    private CommandAutoRegist()
        : base(CommandPool.ComandType.CommmandAutoRegist)
    { }

    public static CommandAutoRegist GetInstance()
    {
        CommandAutoRegist command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommmandAutoRegist) as CommandAutoRegist;
        if (command == null)
        {
            command = new CommandAutoRegist();
        }
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.AutoRegistAction, AndroidNetApi.Instance.GetIMSINum());
        base.Excute();
    }
}
