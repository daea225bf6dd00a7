/*
 * Ends a game by saving the player's counters, either to the server or locally. A negative
 * LivePoints is first clamped to 0. For a network player, CanInGameHandler is set to false, and
 * the counters are sent as JSON together with GamingScore to GameOverAction. Otherwise, the
 * counters, level flags and best score are stored as JSON under RecoverData in PlayerPrefs. A
 * reply table is then built locally and run through CommandGameOverRespone in the same shape a
 * server reply would have.
 */
using System.Collections;
using UnityEngine;

public class CommandGameOver : SingleCommand
{
    private CommandGameOver()
        : base(CommandPool.ComandType.CommandGameOver)
    { }

    public static CommandGameOver GetInstance()
    {
        CommandGameOver command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGameOver) as CommandGameOver;
        if (command == null)
        {
            command = new CommandGameOver();
        }
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        if (ModelManager.Instance.PlayerModel.LivePoints < 0)
        {
            ModelManager.Instance.PlayerModel.LivePoints = 0;
        }
        if (ModelManager.Instance.IsNetPlayer)
        {
            ModelManager.Instance.CanInGameHandler = false;
            Hashtable request = new Hashtable();

            request.Add("Resurrection", ModelManager.Instance.PlayerModel.LivePoints);
            request.Add("plasticine", ModelManager.Instance.PlayerModel.XiangpiniNum);
            request.Add("superman", ModelManager.Instance.PlayerModel.ChaorenNum);
            request.Add("fan", ModelManager.Instance.PlayerModel.FanNum);
            // AngelNum is clamped only for this request, so -2 is sent as 0 while the model keeps
            // -2.
            request.Add("angel", ModelManager.Instance.PlayerModel.AngelNum < 0 ? 0 : ModelManager.Instance.PlayerModel.AngelNum);
            HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.GameOverAction, ModelManager.Instance.PlayerModel.GamingScore, LitJson.JsonMapper.ToJson(request));
        }
        else
        {
            Hashtable dataToSave = new Hashtable();
            dataToSave.Add("tow_check", ModelManager.Instance.PlayerModel.HasBuyLevel2 ? 1 : 0);
            dataToSave.Add("three_check", ModelManager.Instance.PlayerModel.HasBuyLevel3 ? 1 : 0);
            dataToSave.Add("superman", ModelManager.Instance.PlayerModel.ChaorenNum);
            dataToSave.Add("fan", ModelManager.Instance.PlayerModel.FanNum);
            dataToSave.Add("resurrection", ModelManager.Instance.PlayerModel.LivePoints);
            dataToSave.Add("plasticine", ModelManager.Instance.PlayerModel.XiangpiniNum);
            dataToSave.Add("angel", ModelManager.Instance.PlayerModel.AngelNum);
            // record_highest keeps the larger of the stored HighScore and this game's score, so
            // 800 and 650 give 800. GetInt yields 0 when HighScore was never set.
            dataToSave.Add("record_highest", Mathf.Max(PlayerPrefs.GetInt("HighScore"), ModelManager.Instance.PlayerModel.GamingScore));
            PlayerPrefs.SetString("RecoverData", LitJson.JsonMapper.ToJson(dataToSave));

            // The local reply has ret 0 and a data table whose RecordHighest is the stored
            // HighScore. Its level flags are 0, so the response handler keeps any flags that are
            // already set.
            Hashtable ret = new Hashtable();
            Hashtable data = new Hashtable();
            ret.Add("ret", 0);
            ret.Add("desc", string.Empty);
            data.Add("RecordHighest", PlayerPrefs.GetInt("HighScore"));
            data.Add("IsNewRank", 0);
            data.Add("NowRank", 0);
            data.Add("tow_check", 0);
            data.Add("three_check", 0);
            ret.Add("data", data);
            // The response runs synchronously, before this command's base.Excute.
            CommandGameOverRespone.GetInstance(ret).Excute();
        }
        base.Excute();
    }

}
