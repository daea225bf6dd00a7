/*
 * Pooled command that starts a level: GetInstance reuses the instance the pool returns for this
 * type or builds one, then stores the level.
 */
using UnityEngine;

public class CommandGameStart : SingleCommand {
    private string m_level;
    private CommandGameStart(): base(CommandPool.ComandType.CommandGameStart){ }

    public static CommandGameStart GetInstance(string level) {
        var instance = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandGameStart) as CommandGameStart;
        if (instance == null) {
            instance = new CommandGameStart();
        }
        instance.m_level = level;
        return instance;
    }
    public override void Finish() {
        base.Finish();
    }
    public override void Excute() {
        // Networked players send the level through the HTTP service; otherwise the local response
        // command runs at once with the same level.
        if (ModelManager.Instance.IsNetPlayer) {
            HttpServiceManager.Instance.Request(HttpServiceManager.Instance._LoginService.GameStartAction, m_level);
        } else {
            CommandGameStartRespone.GetInstance(m_level).Excute();
        }
        base.Excute();
    }
}
