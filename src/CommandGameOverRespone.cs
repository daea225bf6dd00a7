/*
 * Applies a game-over reply to PlayerModel, whether it came from the server or was built by
 * CommandGameOver. It then raises the events that close the popup, resume play and report the
 * result. Flags are only ever raised here, never cleared.
 */
using System.Collections;

public class CommandGameOverRespone : SingleCommand
{
    public Hashtable RetTable;
    private CommandGameOverRespone()
        : base(CommandPool.ComandType.CommandGameOverRespone)
    { }

    public static CommandGameOverRespone GetInstance(Hashtable ret)
    {
        CommandGameOverRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGameOverRespone) as CommandGameOverRespone;
        if (command == null)
        {
            command = new CommandGameOverRespone();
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
        // Serialising RetTable["data"] and reading it back as a Hashtable gives a single form to
        // read from, whatever object type that entry holds.
        LitJson.JsonReader jsonReader = new LitJson.JsonReader(JsonConvertor<object>.Object2Json(RetTable["data"]));
        Hashtable dataTable = LitJson.JsonMapper.ToObject<Hashtable>(jsonReader);
        // Without RecordHighest, the current GamingScore becomes the high score, even when it is
        // lower than the old one.
        if (dataTable.ContainsKey("RecordHighest"))
        {
            ModelManager.Instance.PlayerModel.HistoryHighScore = int.Parse(dataTable["RecordHighest"].ToString());
        }
        else
        {
            ModelManager.Instance.PlayerModel.HistoryHighScore = ModelManager.Instance.PlayerModel.GamingScore;
        }
        if (dataTable.ContainsKey("title"))
        {
            ModelManager.Instance.PlayerModel.GetTittle = dataTable["title"].ToString();
        }
        // A flag that is 0 or missing keeps its current value; only a nonzero value sets it to
        // true.
        if (dataTable.ContainsKey("tow_check") && int.Parse(dataTable["tow_check"].ToString()) != 0)
        {
            ModelManager.Instance.PlayerModel.HasBuyLevel2 = true;
        }
        if (dataTable.ContainsKey("three_check") && int.Parse(dataTable["three_check"].ToString()) != 0)
        {
            ModelManager.Instance.PlayerModel.HasBuyLevel3 = true;
        }
        RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
        RaiseEvent(GameEventTypes.GameContinues.ToString());
        // The GameOver argument is true only when CurrentLevelList is empty and GamingScore has
        // reached PassBalloonNum. For example, with an empty list and PassBalloonNum 500, a score
        // of 520 gives true and 480 gives false.
        RaiseEvent(GameEventTypes.GameOver.ToString(), ModelManager.Instance.CurrentLevelList.Count == 0 && ModelManager.Instance.CurrLevelModel.PassBalloonNum <= ModelManager.Instance.PlayerModel.GamingScore);
        base.Excute();
    }
}
