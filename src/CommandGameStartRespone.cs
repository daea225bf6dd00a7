/*
 * Starts a level group. It rebuilds CurrentLevelList from every config row whose ID prefix before
 * '|' equals the level string, and makes the first entry current. For levels 1 to 3 it also sets
 * the starting score and background sound, then raises GameStart.
 */
using System;

public class CommandGameStartRespone : SingleCommand
{
    private string m_level;
    private CommandGameStartRespone()
        : base(CommandPool.ComandType.CommandGameStartRespone)
    { }

    public static CommandGameStartRespone GetInstance(string level)
    {
        CommandGameStartRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGameStartRespone) as CommandGameStartRespone;
        if (command == null)
        {
            command = new CommandGameStartRespone();
        }
        command.m_level = level;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        ModelManager.Instance.CurrentLevelList.Clear();
        for (int i = 0; i < ConfigManager.Instance.LevelDataBase._dataTable.Length; i++)
        {
            // Only the part before the first '|' is compared. For level "2", the ID "2|1" matches
            // and "12|1" does not. Matching rows keep their config order.
            if (ConfigManager.Instance.LevelDataBase._dataTable[i].ID.Split('|')[0] == m_level)
            {
                LevelModel level1 = new LevelModel(ConfigManager.Instance.LevelDataBase._dataTable[i].ID);
                ModelManager.Instance.CurrentLevelList.Add(level1);
            }
        }
        // At least one row must match, or indexing [0] throws. The entry made current stays in the
        // list.
        ModelManager.Instance.CurrLevelModel = ModelManager.Instance.CurrentLevelList[0];
        // Starting scores are 0, 600 and 1000 for levels "1", "2" and "3". Any other level string
        // leaves GamingScore and the music unchanged but still raises GameStart.
        if (m_level == "1")
        {
            ModelManager.Instance.PlayerModel.GamingScore = 0;
            RaiseEvent(GameEventTypes.SoundBGLevel1.ToString());
        }
        else if (m_level == "2")
        {
            ModelManager.Instance.PlayerModel.GamingScore = 600;
            RaiseEvent(GameEventTypes.SoundBGLevel2.ToString());
        }
        else if (m_level == "3")
        {
            ModelManager.Instance.PlayerModel.GamingScore = 1000;
            RaiseEvent(GameEventTypes.SoundBGLevel3.ToString());
        }
        RaiseEvent(GameEventTypes.GameStart.ToString());
        base.Excute();
    }
}
