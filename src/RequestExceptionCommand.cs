/*
 * Pooled command for request errors. GetInstance reuses a pooled instance or makes a new one, and
 * Excute runs only the base SingleCommand behaviour.
 */
using UnityEngine;

public class RequestExceptionCommand : SingleCommand
{
    private RequestExceptionCommand()
        : base(CommandPool.ComandType.RequestExceptionCommand)
    { }

    public static RequestExceptionCommand GetInstance()
    {
        RequestExceptionCommand command = CommandPool.Instance.PullCommand(CommandPool.ComandType.RequestExceptionCommand) as RequestExceptionCommand;
        if (command == null)
        {
            command = new RequestExceptionCommand();
        }
        return command;
    }

    public override void Finish()
    {
        base.Finish();
    }

    public override void Excute()
    {
        base.Excute();
    }

    public void ShowException(RET_TYPE type)
    {
        switch (type)
        {
            case RET_TYPE.SUCESS:
                break;
            case RET_TYPE.ERROR_GAME_LIFE_HAD_SEND:
            case RET_TYPE.ERROR_GAME_BUY_LIFE_IS_FULL:
                break;
            case RET_TYPE.ERROR_NO_DATA:
                break;
            default:
                break;
        }
    }
}
