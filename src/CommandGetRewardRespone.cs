/*
 * Sets PlayerModel counters from a reward reply whose keys are item numbers, then closes the popup
 * and raises GameLoaded with true.
 */
using System.Collections;

public class CommandGetRewardRespone : SingleCommand
{
    public Hashtable RetTable;
    private CommandGetRewardRespone()
        : base(CommandPool.ComandType.CommandGetRewardRespone)
    { }

    public static CommandGetRewardRespone GetInstance(Hashtable ret)
    {
        CommandGetRewardRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetRewardRespone) as CommandGetRewardRespone;
        if (command == null)
        {
            command = new CommandGetRewardRespone();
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
        // Keys "1" to "5" map to LivePoints, XiangpiniNum, ChaorenNum, FanNum and AngelNum. Values
        // replace the counters instead of adding to them, so {"2": 4} sets XiangpiniNum to 4
        // whatever it was before. Other keys are ignored, and a missing key leaves its counter
        // unchanged.
        foreach (DictionaryEntry de in RetTable)
        {
            switch (de.Key.ToString())
            {
                case "1":
                    ModelManager.Instance.PlayerModel.LivePoints = int.Parse(de.Value.ToString());
                    break;
                case "2":
                    ModelManager.Instance.PlayerModel.XiangpiniNum = int.Parse(de.Value.ToString());
                    break;
                case "3":
                    ModelManager.Instance.PlayerModel.ChaorenNum = int.Parse(de.Value.ToString());
                    break;
                case "4":
                    ModelManager.Instance.PlayerModel.FanNum = int.Parse(de.Value.ToString());
                    break;
                case "5":
                    // AngelNum is assigned directly here, not through SetAngleNum.
                    ModelManager.Instance.PlayerModel.AngelNum = int.Parse(de.Value.ToString());
                    break;
                default:
                    break;
            }
        }
        RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
        RaiseEvent(GameEventTypes.GameLoaded.ToString(), true);
        base.Excute();
    }

}
