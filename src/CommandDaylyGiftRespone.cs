/*
 * Builds the daily reward list from the server's rows, then starts a login with the stored player
 * ID and password. Each row's GoodId is looked up in the goods config to get the name and icon.
 * Rows are numbered by day in list order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class CommandDaylyGiftRespone : SingleCommand
{
    public List<Hashtable> RetTable;
    private CommandDaylyGiftRespone()
        : base(CommandPool.ComandType.CommandDaylyGiftRespone)
    { }

    public static CommandDaylyGiftRespone GetInstance(List<Hashtable> ret)
    {
        CommandDaylyGiftRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandDaylyGiftRespone) as CommandDaylyGiftRespone;
        if (command == null)
        {
            command = new CommandDaylyGiftRespone();
        }
        command.RetTable = ret;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        // Rows are numbered in order, so the first row is day "1" and the third is day "3".
        // RewardItems is only appended to here, so entries from an earlier run stay.
        int day = 1;
        foreach (Hashtable item in RetTable)
        {
            RewardItemData rewardItem = new RewardItemData();
            // SingleOrDefault throws if two config rows share the ID. It returns null if none
            // match, and theGood.IconName then throws.
            GoodConfigData theGood = ConfigManager.Instance.GoodConfigDataBase._dataTable.SingleOrDefault(itemGood => itemGood.ID == item["GoodId"].ToString());
            rewardItem.Num = int.Parse(item["Number"].ToString());
            rewardItem.IconName = theGood.IconName;
            rewardItem.DayNum = day.ToString();
            rewardItem.Name = theGood.Name;
            day++;
            ModelManager.Instance.ShopModel.RewardItems.Add(rewardItem);
        }
        // The login runs synchronously inside this command, before base.Excute.
        CommandLogin.GetInstance(ModelManager.Instance.PlayerID, ModelManager.Instance.PlayerPW).Excute();
        base.Excute();
    }
}
