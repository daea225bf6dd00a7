/*
 * Sends locally saved progress to the server. Excute passes the RecoverData string to
 * DataRecoveryAction only when the player is a network player and PlayerPrefs holds that key.
 * Otherwise nothing is sent, and base.Excute runs in both cases.
 */
using UnityEngine;

public class CommandDataRecovery : SingleCommand
{
    private CommandDataRecovery()
        : base(CommandPool.ComandType.CommandDataRecovery)
    { }

    public static CommandDataRecovery GetInstance()
    {
        CommandDataRecovery command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandDataRecovery) as CommandDataRecovery;
        if (command == null)
        {
            command = new CommandDataRecovery();
        }
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        // CommandGameOver writes RecoverData during non-network play, and
        // CommandDataRecoveryRespone deletes it once the data has been applied.
        if (ModelManager.Instance.IsNetPlayer && PlayerPrefs.HasKey("RecoverData"))
        {
            HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.DataRecoveryAction, PlayerPrefs.GetString("RecoverData"));
        }
        base.Excute();
    }
}
