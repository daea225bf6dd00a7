/*
 * Advances to the next level of the current group. When CurrentLevelList has entries, it makes the
 * first one current, raises NewLevel and removes that entry. With an empty list it does nothing
 * except run base.Excute.
 */
using UnityEngine;

public class CommandNextLevel : SingleCommand
{
    private CommandNextLevel() : base(CommandPool.ComandType.CommandNextLevel)
    { }

    public static CommandNextLevel GetInstance()
    {
        CommandNextLevel command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandNextLevel) as CommandNextLevel;
        if (command == null)
        {
            command = new CommandNextLevel();
        }
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        if (ModelManager.Instance.CurrentLevelList.Count > 0)
        {
            ModelManager.Instance.CurrLevelModel = ModelManager.Instance.CurrentLevelList[0];
            // NewLevel is raised before RemoveAt, so handlers still see the new level at index 0
            // and the old count.
            RaiseEvent(GameEventTypes.NewLevel.ToString());
            ModelManager.Instance.CurrentLevelList.RemoveAt(0);
        }

        base.Excute();
    }

}
