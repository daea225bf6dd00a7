/*
 * Keeps every SingleCommand created, grouped by ComandType, so a finished command can be reused.
 * SingleCommand's constructor registers each instance through PushCommand, and PullCommand hands
 * back one that is not currently executing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CommandPool
{

    public enum ComandType
    {
        RequestExceptionCommand,
        CommandNextLevel,
        CommandAndroidBuyItem,
        CommandAndroidBuyItemRespone,
        
        CommandGameStart,
        CommmandAutoRegist,
        CommmandLogin,
        CommandGetShopInfo,
        CommandGameOver,
        CommandGetRank,
        CommandDataRecovery,
        CommandGetDalyList,
        CommandGetReward,
        CommandHeartBeat,


        CommandGameStartRespone,
        CommandGetShopInfoRespone,
        CommandGameOverRespone,
        CommandGetRankRespone,
        CommandLoginRespone,
        CommandDataRecoveryRespone,
        CommandDaylyGiftRespone,
        CommandGetRewardRespone,
        CommandHeartBeatRespone
    }

    private static CommandPool m_instance;

    /// <summary>
    /// Created lazily on first access, giving one pool for the whole program.
    /// </summary>
    public static CommandPool Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new CommandPool();
            }
            return m_instance;
      }
    }
        
   Dictionary<ComandType,List<SingleCommand>> CommandCache = new Dictionary<ComandType,List<SingleCommand>>();

    /// <summary>
    /// Returns the first cached command of the type whose IsUsing is false, or null when the type
    /// was never registered or all its commands are busy. It never creates a command, so a null
    /// result means the caller must construct one.
    /// </summary>
    public SingleCommand PullCommand(ComandType comandType)
    {
        SingleCommand tempObj =null;
        if (CommandCache.Keys.Contains(comandType))
        {
            tempObj = CommandCache[comandType].FirstOrDefault(Cmd => { return !Cmd.IsUsing; });
        }
        return tempObj;
    }


    /// <summary>
    /// Appends without checking for duplicates; a command pushed twice appears twice in its list.
    /// </summary>
    public void PushCommand(ComandType comandType, SingleCommand command)
    {
        if (CommandCache.Keys.Contains(comandType))
        {
            CommandCache[comandType].Add(command);
        }
        else
        {
            CommandCache.Add(comandType, new List<SingleCommand>() { command });
        }
    }
}
