/*
 * Rebuilds the ranking list from a table keyed by rank, then raises the event that shows the rank
 * view. Each value is round-tripped through JSON into a Hashtable and turned into a PlayerInfo in
 * PlayerModel.Players. Because Hashtable enumeration follows no set order, the list is then
 * bubble-sorted by rank.
 */
using System.Collections;

public class CommandGetRankRespone : SingleCommand
{
    public Hashtable Data;
    private CommandGetRankRespone()
        : base(CommandPool.ComandType.CommandGetRankRespone)
    { }

    public static CommandGetRankRespone GetInstance(Hashtable theData)
    {
        CommandGetRankRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGetRankRespone) as CommandGetRankRespone;
        if (command == null)
        {
            command = new CommandGetRankRespone();
        }
        command.Data = theData;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        ModelManager.Instance.PlayerModel.Players.Clear();
        foreach (string key in Data.Keys)
        {
            LitJson.JsonReader jsonReader = new LitJson.JsonReader(LitJson.JsonMapper.ToJson(Data[key]));
            Hashtable dataTable = LitJson.JsonMapper.ToObject<Hashtable>(jsonReader);
            PlayerInfo info = new PlayerInfo();
            info.Name = dataTable["name"].ToString();
            // uid is parsed only when it is shorter than 6 characters. "12345" sets ID to 12345,
            // while "123456" leaves ID unset.
            if (dataTable["uid"].ToString().Length < 6)
            {
                info.ID = int.Parse(dataTable["uid"].ToString());
            }
            info.HighScore = int.Parse(dataTable["record_highest"].ToString());
            // The table key is the rank, so every key must be an integer string.
            info.Rank = int.Parse(key);
            ModelManager.Instance.PlayerModel.Players.Add(info);
        }
        // Each pass moves the largest remaining rank to the end, so the inner bound shrinks by i +
        // 1. For example, ranks 3, 1, 2 become 1, 3, 2 and then 1, 2, 3 within the first pass.
        for (int i = 0; i < ModelManager.Instance.PlayerModel.Players.Count; i++)
        {
            for (int j = 0; j < ModelManager.Instance.PlayerModel.Players.Count - (i + 1); j++)
            {
                if (ModelManager.Instance.PlayerModel.Players[j].Rank > ModelManager.Instance.PlayerModel.Players[j + 1].Rank)
                {
                    PlayerInfo tempPlayer = ModelManager.Instance.PlayerModel.Players[j];
                    ModelManager.Instance.PlayerModel.Players[j] = ModelManager.Instance.PlayerModel.Players[j + 1];
                    ModelManager.Instance.PlayerModel.Players[j + 1] = tempPlayer;
                }
            }
        }

        RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.RankFragment);
        base.Excute();
    }
}
