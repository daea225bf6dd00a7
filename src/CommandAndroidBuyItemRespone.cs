/*
 * Applies a purchase result that comes back as a buy code. GetInstance recycles or creates the
 * command and stores the code, and Excute maps the code onto PlayerModel counters and game events.
 * Most single-item codes add a fixed amount; only during a single game do they also resume play,
 * close the popup and fire the matching skill event. The level codes set the purchase flags, the
 * two bundle codes add to every counter and return to the start view, and the relife codes only
 * forward the code in an event. Unknown codes change nothing, and base.Excute runs after every
 * branch.
 */
using UnityEngine;

public class CommandAndroidBuyItemRespone : SingleCommand
{
    public string RetBuyCode;
    private CommandAndroidBuyItemRespone()
        : base(CommandPool.ComandType.CommandAndroidBuyItemRespone)
    { }

    public static CommandAndroidBuyItemRespone GetInstance(string retBuyCode)
    {
        CommandAndroidBuyItemRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandAndroidBuyItemRespone) as CommandAndroidBuyItemRespone;
        if (command == null)
        {
            command = new CommandAndroidBuyItemRespone();
        }
        command.RetBuyCode = retBuyCode;
        return command;
    }
    public override void Finish()
    {
        base.Finish();
    }
    public override void Excute()
    {
        // Codes match only as exact, case-sensitive strings. For example, "PAY_CODE_01" adds 3 to
        // LivePoints, so 2 becomes 5.
        switch (RetBuyCode)
        {
            case "PAY_CODE_01":
                ModelManager.Instance.PlayerModel.LivePoints += 3;
                if (ModelManager.Instance.IsSingleGamePlaying)
                {
                    RaiseEvent(GameEventTypes.GameContinues.ToString());
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                    RaiseEvent(GameEventTypes.ClearBalloon.ToString());
                }
                break;
            case "PAY_CODE_02":
                ModelManager.Instance.PlayerModel.XiangpiniNum += 2;
                if (ModelManager.Instance.IsSingleGamePlaying)
                {
                    RaiseEvent(GameEventTypes.GameContinues.ToString());
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                    RaiseEvent(GameEventTypes.SkillXiangpini.ToString());
                }
                break;
            case "PAY_CODE_03":
                ModelManager.Instance.PlayerModel.ChaorenNum += 2;
                if (ModelManager.Instance.IsSingleGamePlaying)
                {
                    RaiseEvent(GameEventTypes.GameContinues.ToString());
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                    RaiseEvent(GameEventTypes.SkillChaoren.ToString());
                }
                break;
            case "PAY_CODE_04":
                ModelManager.Instance.PlayerModel.FanNum += 4;
                if (ModelManager.Instance.IsSingleGamePlaying)
                {
                    RaiseEvent(GameEventTypes.GameContinues.ToString());
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                    RaiseEvent(GameEventTypes.SkillFan.ToString());
                }
                break;
            // PAY_CODE_05 gives 2 angels inside a single game and 3 outside one. Inside a game,
            // the sound event is raised before the count changes.
            case "PAY_CODE_05":
                if (ModelManager.Instance.IsSingleGamePlaying)
                {
                    RaiseEvent(GameEventTypes.SoundUsingAngle.ToString());
                    ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum + 2);
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                }
                else
                {
                    ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum + 3);
                }
                break;
            case "PAY_CODE_06":
                // A LivePoints of 0 or more simply gains one. A negative value, such as -1, is
                // reset to 0 instead, and the SkillYaoshui, sound and GameContinues events follow.
                // ClosePop is raised in both cases.
                if (ModelManager.Instance.PlayerModel.LivePoints >= 0)
                {
                    ModelManager.Instance.PlayerModel.LivePoints++;
                }
                else
                {
                    ModelManager.Instance.PlayerModel.LivePoints = 0;
                    RaiseEvent(GameEventTypes.SkillYaoshui.ToString());
                    RaiseEvent(GameEventTypes.SoundUsingYaoshui.ToString());
                    RaiseEvent(GameEventTypes.GameContinues.ToString());
                }
                RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                break;
            // Two codes lead to each level flag, so either string unlocks the same level.
            case "PAYCODE_LEVEL2":
            case "PAY_CODE_07":
                ModelManager.Instance.PlayerModel.HasBuyLevel2 = true;
                RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                break;
            case "PAYCODE_LEVEL3":
            case "PAY_CODE_08":
                ModelManager.Instance.PlayerModel.HasBuyLevel3 = true;
                RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.ClosePop);
                break;
            // The bundle codes change counters whatever IsSingleGamePlaying is, and they raise
            // BackToStartView instead of ClosePop. PAY_CODE_10 differs from PAY_CODE_09 by giving
            // 2 rather than 1 to LivePoints, XiangpiniNum and FanNum.
            case "PAY_CODE_09":
                ModelManager.Instance.PlayerModel.LivePoints++;
                ModelManager.Instance.PlayerModel.XiangpiniNum++;
                ModelManager.Instance.PlayerModel.ChaorenNum++;
                ModelManager.Instance.PlayerModel.FanNum++;
                ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum + 3);
                RaiseEvent(GameEventTypes.BackToStartView.ToString());
                break;
            case "PAY_CODE_10":
                ModelManager.Instance.PlayerModel.LivePoints += 2;
                ModelManager.Instance.PlayerModel.XiangpiniNum += 2;
                ModelManager.Instance.PlayerModel.ChaorenNum++;
                ModelManager.Instance.PlayerModel.FanNum += 2;
                ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum + 3);
                RaiseEvent(GameEventTypes.BackToStartView.ToString());
                break;
            // These codes change no counter here. The code string is passed as the argument of
            // EventStartCountRelife, so any change is left to whatever handles that event.
            case "PAYCODE_LIFE":
            case "PAYCODE_ANGEL":
                RaiseEvent(GameEventTypes.EventStartCountRelife.ToString(), RetBuyCode);
                break;
            default:
                break;
        }
        base.Excute();
    }
}
