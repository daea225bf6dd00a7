/*
 * Tracks the player's lives, angel count, item counts, scores and level purchase flags. Each
 * counter and flag setter raises a matching game event carrying the new value, so listeners hear
 * of every assignment, even one that leaves the value unchanged; the score setters raise nothing.
 * BindEvents ties the model to the score, game over, start, stop and continue events. The stop and
 * continue handlers toggle m_isGameStoped, which IsGameStop reports so input can be ignored while
 * stopped. Hurt and SetAngleNum end play by raising a pop-up through UIChanged followed by
 * GameStop.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerModel : BaseModel {
    private int m_lifePoints;

    private int m_angleNum;

    private int m_chaorenNum;
    private int m_fanNum;
    private int m_xiangpiniNum;

    private bool m_hasBuyLevel2;
    private bool m_hasBuyLevel3;


    /// <summary>
    /// Both purchase flags raise the same UnlockLevel event, so listeners receive only the bool,
    /// not which level changed.
    /// </summary>
    public bool HasBuyLevel2
    {
        get { return m_hasBuyLevel2; }
        set
        {
            m_hasBuyLevel2 = value;
            RaiseEvent(GameEventTypes.UnlockLevel.ToString(), value);
        }
    }

    public bool HasBuyLevel3
    {
        get { return m_hasBuyLevel3; }
        set
        {
            m_hasBuyLevel3 = value;
            RaiseEvent(GameEventTypes.UnlockLevel.ToString(), value);
        }
    }

    public int ChaorenNum
    {
        get
        {
            return m_chaorenNum;
        }

        set
        {
            m_chaorenNum = value;
            RaiseEvent(GameEventTypes.ChaorenNumChange.ToString(), m_chaorenNum);
        }
    }

    public int FanNum
    {
        get
        {
            return m_fanNum;
        }

        set
        {
            m_fanNum = value;
            RaiseEvent(GameEventTypes.FanNumChange.ToString(), m_fanNum);
        }
    }

    public int XiangpiniNum
    {
        get
        {
            return m_xiangpiniNum;
        }

        set
        {
            m_xiangpiniNum = value;
            RaiseEvent(GameEventTypes.XiangpiniNumChange.ToString(), m_xiangpiniNum);
        }
    }

	public int AngelNum{
		get { return m_angleNum; }
		set
        {
			m_angleNum = value;
			RaiseEvent(GameEventTypes.AngleChangeEvent.ToString(), m_angleNum);
		}
	}

	/// <summary>
	/// A negative result is clamped to 0 before the NoAngle pop-up and GameStop; any other result
	/// raises GameContinues. Example: at 0 angels a wrong click passes -1, so AngleChangeEvent
	/// fires with -1 and then 0 before the game stops.
	/// </summary>
	public void SetAngleNum(int num){
		AngelNum = num;
		if (AngelNum < 0) 
		{
			AngelNum = 0;
		    RaiseEvent(GameEventTypes.UIChanged.ToString(),new object[]{UIAssetTypes.PopFragment, PopStateType.NoAngle});
			RaiseEvent(GameEventTypes.GameStop.ToString());
		}else {
			RaiseEvent(GameEventTypes.GameContinues.ToString());
		}
	}

    public int LivePoints
    {
        get { return m_lifePoints; }
        set
        {
            m_lifePoints = value;
            RaiseEvent(GameEventTypes.LifePointChangeEvent.ToString(), m_lifePoints);
        }
    }


    private int m_gamingScore;

    public int GamingScore
    {
        get
        {
            return m_gamingScore;
        }
        set { m_gamingScore = value; }
    }

    private int m_historyHighScore;

    public int HistoryHighScore
    {
        get { return m_historyHighScore; }
        set { m_historyHighScore = value; }
    }

    public string GetTittle;

    public List<PlayerInfo> Players;

    private bool m_isGameStoped;

    public float TimeLeft;

    public PlayerModel()
    {
    }

    public override void InitData(params object[] data)
    {
        base.InitData();
        HistoryHighScore = 0;
        GamingScore = 0;
        Players = new List<PlayerInfo>();
    }

    /// <summary>
    /// score[0] must be a boxed int or the cast throws InvalidCastException. ScoreAdd carries the
    /// new total and the increment: at 4 points, adding 1 sends {5, 1}.
    /// </summary>
    public void AddGameingScore(params object[] score)
    {
        int toAdd = 0;
        toAdd = (int)score[0];
        GamingScore += toAdd;

        RaiseEvent(GameEventTypes.ScoreAdd.ToString(), new object[] { GamingScore, toAdd });
    }

	/// <summary>
	/// Zero lives already count here, while IsDead needs a value below zero.
	/// </summary>
	public bool IsNoChanceOrNoLive(){
		if (LivePoints <= 0 || AngelNum < 0) {
			return true;
		}
		return false;
	}

    public bool IsGameStop()
    {
        return m_isGameStoped;
    }

    /// <summary>
    /// Strictly below zero: at 1 life, Hurt(1) leaves 0 and play goes on, while Hurt(2) leaves -1
    /// and ends it.
    /// </summary>
    public bool IsDead()
    {
        if (LivePoints < 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// obj[0] is the damage as a boxed int. SkillYaoshui and its sound are raised on every hit,
    /// before the death check.
    /// </summary>
    public void Hurt(params object[] obj)
    {
        LivePoints -= (int)obj[0];

        RaiseEvent(GameEventTypes.SkillYaoshui.ToString());
        RaiseEvent(GameEventTypes.SoundUsingYaoshui.ToString());

        if (IsDead())
        {
            RaiseEvent(GameEventTypes.UIChanged.ToString(), new object[] { UIAssetTypes.PopFragment, PopStateType.NoLife});
            RaiseEvent(GameEventTypes.GameStop.ToString());
        }
    }


    #region override MonoManager
    public override void GameStart(params object[] obj)
    {
    }

    /// <summary>
    /// Only a beaten record is stored, under the PlayerPrefs key "HighScore"; InitData resets
    /// HistoryHighScore to 0 rather than reading that key.
    /// </summary>
    public override void GameOver(params object[] obj)
    {
        if (HistoryHighScore < GamingScore)
        {
            HistoryHighScore = GamingScore;
            PlayerPrefs.SetInt("HighScore", HistoryHighScore);
        }
    }

    private void EventGameStop(params object[] obj)
    {
        m_isGameStoped= true;
    }

    private void EventGameContinue(params object[] obj)
    {
        m_isGameStoped = false;
    }

    #endregion


	public override void BindEvents(){
		RegistEvent(GameEventTypes.AddScoreEvent.ToString(), new InvokeEvent(AddGameingScore));
        RegistEvent(GameEventTypes.GameOver.ToString(), GameOver);
        RegistEvent(GameEventTypes.GameStart.ToString(), GameStart);
        RegistEvent(GameEventTypes.GameStop.ToString(), new InvokeEvent(EventGameStop));
        RegistEvent(GameEventTypes.GameContinues.ToString(), new InvokeEvent(EventGameContinue));
		base.BindEvents();
	}
	
}
