/*
 * Copies a recovered progress table into PlayerModel, then deletes the local RecoverData key so
 * that a later CommandDataRecovery has nothing left to resend. The keys read here are the ones
 * CommandGameOver writes for offline saves.
 */
using System.Collections;
using UnityEngine;

public class CommandDataRecoveryRespone : SingleCommand
{
    Hashtable data;
    private CommandDataRecoveryRespone()
        : base(CommandPool.ComandType.CommandDataRecoveryRespone)
    { }

    public static CommandDataRecoveryRespone GetInstance(Hashtable theData)
    {
        CommandDataRecoveryRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandDataRecoveryRespone) as CommandDataRecoveryRespone;
        if (command == null)
        {
            command = new CommandDataRecoveryRespone();
        }
        command.data = theData;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        // Every key must be present, because a missing key gives null and ToString then throws.
        // Every numeric value must also parse, or int.Parse throws. Either failure leaves the
        // earlier fields already overwritten and RecoverData kept. A level flag is true only for
        // the string "1", so "0" or "true" gives false.
        ModelManager.Instance.PlayerModel.HasBuyLevel2 = data["tow_check"].ToString() == "1" ? true : false;
        ModelManager.Instance.PlayerModel.HasBuyLevel3 = data["three_check"].ToString() == "1" ? true : false;
        ModelManager.Instance.PlayerModel.ChaorenNum = int.Parse(data["superman"].ToString());
        ModelManager.Instance.PlayerModel.FanNum = int.Parse(data["fan"].ToString());
        ModelManager.Instance.PlayerModel.LivePoints = int.Parse(data["resurrection"].ToString());
        ModelManager.Instance.PlayerModel.XiangpiniNum = int.Parse(data["plasticine"].ToString());
        ModelManager.Instance.PlayerModel.AngelNum = int.Parse(data["angel"].ToString());
        ModelManager.Instance.PlayerModel.HistoryHighScore = int.Parse(data["record_highest"].ToString());
        PlayerPrefs.DeleteKey("RecoverData");
        base.Excute();
    }
}
