/*
 * Copies the login reply into PlayerModel and ModelManager and marks the player as logged in. It
 * then raises GameLoaded when is_get is nonzero, or opens the daily reward view otherwise.
 */
using System.Collections;

public class CommandLoginRespone : SingleCommand
{
    public Hashtable Data;
    private CommandLoginRespone()
		: base(CommandPool.ComandType.CommandLoginRespone)
    { }

    public static CommandLoginRespone GetInstance(Hashtable theData)
    {
        CommandLoginRespone command = CommandPool.Instance.PullCommand(CommandPool.ComandType.CommandLoginRespone) as CommandLoginRespone;
        if (command == null)
        {
            command = new CommandLoginRespone();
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
        // superman, fan, angel, tow_check, three_check, announce, login_days and is_get must be
        // present and parse as integers, or this throws partway through. plasticine and
        // resurrection are optional and keep their old values when absent.
        ModelManager.Instance.PlayerModel.ChaorenNum = int.Parse(Data["superman"].ToString());
        ModelManager.Instance.PlayerModel.FanNum = int.Parse(Data["fan"].ToString());
        if (Data.ContainsKey("plasticine"))
        {
            ModelManager.Instance.PlayerModel.XiangpiniNum = int.Parse(Data["plasticine"].ToString());
        }
        ModelManager.Instance.PlayerModel.AngelNum = int.Parse(Data["angel"].ToString());
        if (Data.ContainsKey("resurrection"))
        {
            ModelManager.Instance.PlayerModel.LivePoints = int.Parse(Data["resurrection"].ToString());
        }
        // These flags are assigned in both directions, so 0 clears a flag. Only exactly 1 sets it,
        // and 2 gives false.
        ModelManager.Instance.PlayerModel.HasBuyLevel2 = (int.Parse(Data["tow_check"].ToString()) == 1);
        ModelManager.Instance.PlayerModel.HasBuyLevel3 = (int.Parse(Data["three_check"].ToString()) == 1);
        // An announce of 0 makes IsFirstTimeLogin true; any other value makes it false.
        ModelManager.Instance.IsFirstTimeLogin = (int.Parse(Data["announce"].ToString()) == 0) ? true : false;
        ModelManager.Instance.LoginDays = int.Parse(Data["login_days"].ToString());
        ModelManager.Instance.IsGet = (int.Parse(Data["is_get"].ToString()) != 0) ? true : false;
        ModelManager.Instance.HasLogin = true;
        if (ModelManager.Instance.IsGet == true)
        {
            RaiseEvent(GameEventTypes.GameLoaded.ToString(), true);
        }
        else
        {
            RaiseEvent(GameEventTypes.UIChanged.ToString(), UIAssetTypes.DaylyRewardFragment);
        }
        base.Excute();
    }
}
