/// <summary>
/// Pooled command that starts a purchase. GetInstance takes a recycled instance from CommandPool,
/// or builds one, and stores the buy code. Excute then hands that code and HttpService.Uid to the
/// Android side before running base.Excute.
/// </summary>
public class CommandAndroidBuyItem : SingleCommand
{
    public string BuyCode;
    

    private CommandAndroidBuyItem()
        : base(CommandPool.ComandType.CommandAndroidBuyItem)
    { }

    public static CommandAndroidBuyItem GetInstance(string buyCode)
    {
        CommandAndroidBuyItem command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandAndroidBuyItem) as CommandAndroidBuyItem;
        if (command == null)
        {
            command = new CommandAndroidBuyItem();
        }
        command.BuyCode = buyCode;
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        AndroidNetApi.Instance.BuyItemWithID(BuyCode, HttpService.Uid);
        base.Excute();
    }
}
