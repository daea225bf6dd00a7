/*
 * Runs the single-player balloon round. Each frame while a round is playing, it spawns balloons at
 * random intervals until the level's time runs out, then judges once whether to go to the next
 * level or end the game; it counts down the two timed power-ups even outside a round. Shared state
 * lives in ModelManager.Instance, while UsingBalloon lists the live balloons. The rest is event
 * driven: GameStart runs CommandNextLevel, NewLevel swaps the background and restarts the level
 * timer after two seconds, and clicks, props and skills arrive through the handlers registered in
 * BindEvents.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;


public class SingleGameManagerScript : MonoManager
{
    public Texture BG1;
    public Texture BG2;
    public Texture BG3;

    public tk2dSpriteFromTexture BG;

    public tk2dSprite XiangpiniSprite;
    public tk2dSpriteAnimator XiangpiniAnimation;

    public tk2dSprite FanSprite;
    public tk2dSpriteAnimator FanAnimation;

    public tk2dSprite SuperManSprite;
    
    public GameObject GameObjects;

    /// <summary>
    /// Live balloons: CreateAnBalloon adds them, and only the ReleaseABalloon event handler removes
    /// them.
    /// </summary>
    public List<BalloonView> UsingBalloon;

    private float TIME_COUNT;
    private float m_countTime;
    /// <summary>
    /// Blocks the end-of-level judgment. InitNewLevel and each judgment set it and LateToStart
    /// clears it, so the judgment runs once per level.
    /// </summary>
    private bool Waitting;
    /// <summary>
    /// These four flags make each power-up's flash and time-up event happen once per activation;
    /// the skill handlers reset them.
    /// </summary>
    private bool m_hasSendXiangpiniTimeUp;
    private bool m_hasSetXiangpiniFlash;
    private bool m_hasSendFanTimeUp;
    private bool m_hasSetFanFlash;

    public Animator MyAnimmator;
    public Animator FanAnimator;
    public Animator XiangpiniAnimator;
    public Animator SuperManAnimator;

    /// <summary>
    /// Unity calls this only while the component is enabled, so EventGameStop freezes spawning, the
    /// level clock and the power-up timers together.
    /// </summary>
    private void Update()
    {
        if (ModelManager.Instance.IsSingleGamePlaying)
        {
            if (ModelManager.Instance.PlayerModel.TimeLeft > 0)
            {
                if (ModelManager.Instance.MakeBalloon)
                {
                    // A zero or negative countdown triggers a spawn attempt; the new delay is
                    // drawn even when CreateAnBalloon creates nothing, for example while the fan
                    // runs.
                    if (m_countTime <= 0)
                    {
                        CreateAnBalloon();

                        // Float Random.Range, so with BalloonOutDown 0.8 and BalloonOutUp 1.5 the
                        // next attempt comes 0.8 to 1.5 seconds later.
                        m_countTime = UnityEngine.Random.Range(ModelManager.Instance.CurrLevelModel.BalloonOutDown, ModelManager.Instance.CurrLevelModel.BalloonOutUp);
                    }
                    else
                    {
                        m_countTime -= Time.deltaTime;
                    }
                }
                // The level clock runs even when MakeBalloon is false.
                ModelManager.Instance.PlayerModel.TimeLeft -= Time.deltaTime;
            }
            else
            {
                if (!Waitting)
                {
                    // The level passes when the running score has reached PassBalloonNum; with an
                    // empty level list the world is done and the run ends.
                    if (ModelManager.Instance.CurrLevelModel.PassBalloonNum <= ModelManager.Instance.PlayerModel.GamingScore && ModelManager.Instance.CurrentLevelList.Count >= 1)
                    {
                        CommandNextLevel.GetInstance().Excute();
                    }
                    else
                    {
                        CommandGameOver.GetInstance().Excute();
                    }
                    // Judged once: the game over answer may come frames later.
                    Waitting = true;
                }
            }
        }

        // XiangpiniTime counts down in or out of a round; starting from 10 seconds, the flash
        // begins once after 8. When the time is up, XiangpiniTimesUp is raised once; since the
        // flag starts false, this also happens on the first frame with no power-up active.
        if (ModelManager.Instance.XiangpiniTime > 0f)
        {
            ModelManager.Instance.XiangpiniTime -= Time.deltaTime;
            if (ModelManager.Instance.XiangpiniTime < 2f && m_hasSetXiangpiniFlash == false)
            {
                m_hasSetXiangpiniFlash = true;
                XiangpiniAnimator.SetBool("XiangpiniFlash", true);
            }
        }
        else
        {
            if (m_hasSendXiangpiniTimeUp == false)
            {
                m_hasSendXiangpiniTimeUp = true;
                this.RaiseEvent(GameEventTypes.XiangpiniTimesUp.ToString());
            }
        }

        // Same pattern for the fan: from 4 seconds it starts flashing after 2, then raises
        // FanTimesUp once.
        if (ModelManager.Instance.FanTime > 0f)
        {
            ModelManager.Instance.FanTime -= Time.deltaTime;
            if (ModelManager.Instance.FanTime < 2f && m_hasSetFanFlash == false)
            {
                m_hasSetFanFlash = true;
                FanAnimator.SetBool("FanFlash", true);
            }
        }
        else
        {
            if (m_hasSendFanTimeUp == false)
            {
                m_hasSendFanTimeUp = true;
                this.RaiseEvent(GameEventTypes.FanTimesUp.ToString());
            }
        }
    }

    /// <summary>
    /// True when no live balloon's local y exceeds 5, including when the list is empty, so a new
    /// balloon waits until every existing one is at or below that height.
    /// </summary>
    private bool IsAllBalloonDown()
    {
        bool isAllDown = true;
        for (int i = 0; i < UsingBalloon.Count; i++)
        {
            if (UsingBalloon[i].transform.localPosition.y > 5)
            {
                isAllDown = false;
            }
        }
        return isAllDown;
    }

    private void CreateAnBalloon()
    {
        // No balloons are created while the fan timer runs.
        if (ModelManager.Instance.FanTime <= 0f)
        {
            if (IsAllBalloonDown())
             {
                 GameObject go = AssetDataManager.Instance.CreateAnIttem(AssetTypes.Balloon);
                 BalloonView theBalloon = go.GetComponent<BalloonView>();
                 // World position is set before parenting, and assigning transform.parent keeps
                 // that world position, so x is random in [-2.5, 2.5] and y starts at 5.
                 go.transform.position = new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 5, 0);
                 go.transform.parent = this.transform;
                 theBalloon.SetBalloonType((BalloonTypes)GetRangeBalloon(ModelManager.Instance.CurrLevelModel.Difficuty), (ItemTypes)GetItemType(ModelManager.Instance.CurrLevelModel.Difficuty));
                 theBalloon.SetBalloonSpeed(Random.Range(ModelManager.Instance.CurrLevelModel.SpeedUp, ModelManager.Instance.CurrLevelModel.SpeedDown));

                 UsingBalloon.Add(theBalloon);
                 go.transform.localScale = Vector3.one;
             }
            }
    }

    /// <summary>
    /// Integer Random.Range excludes the upper bound. Difficulty 4 gives item 1 or 2 one time in
    /// three (Range(0, 3) == 0), else 0; difficulty 5 always gives 3 or 4; any other difficulty
    /// gives 0.
    /// </summary>
    private int GetItemType(int dificuty)
    {
        int tmp = 0;
        switch (dificuty)
        {
            case 4:
                if (Random.Range(0, 3) == 0)
                {
                    tmp = Random.Range(1, 3);
                }
                break;
            case 5:
                {
                    tmp = Random.Range(3, 5);
                }
                break;
            default:
                tmp = 0;
                break;
        }

        return tmp;
    }

    /// <summary>
    /// Upper bounds are exclusive: difficulty 1 picks type 0-1, 2 picks 0-3, 3 picks 0-5, 4 and 5
    /// pick 0-3, and anything else gives type 0.
    /// </summary>
    private int GetRangeBalloon(int dificuty)
    {
        int tmp = 0;
        switch (dificuty)
        {
            case 1:
                tmp = UnityEngine.Random.Range(0, 2);
                break;
            case 2:
                tmp = UnityEngine.Random.Range(0, 4);
                break;
            case 3:
                tmp = UnityEngine.Random.Range(0, 6);
                break;
            case 4:
            case 5:
                {
                    tmp = UnityEngine.Random.Range(0, 4);
                }
                break;
            default:
                tmp = 0;
                break;
        }

        return tmp;
    }

    /// <summary>
    /// Resets the scene to idle: no round playing, level time 0, gameplay objects hidden, fan
    /// sprite cleared and a fresh balloon list.
    /// </summary>
    public override void InitData()
    {
        UsingBalloon = new List<BalloonView>();
        ModelManager.Instance.IsSingleGamePlaying = false;
        TIME_COUNT = 1;
        m_countTime = 1;
        GameObjects.SetActive(false);
        this.FanSprite.SetSprite("None");
        ModelManager.Instance.PlayerModel.TimeLeft = 0;
    }

    /// <summary>
    /// obj[0] must be the BalloonView; removing one that is not in the list does nothing.
    /// </summary>
    void ReleaseABalloon(params object[] obj)
    {
        UsingBalloon.Remove((BalloonView)obj[0]);
    }

    /// <summary>
    /// Each collected balloon scores exactly one point and plays the pickup sound before the
    /// balloon is released.
    /// </summary>
    void CollectABalloon(BalloonView theBalloon)
    {
        ModelManager.Instance.PlayerModel.AddGameingScore(1);
        this.RaiseEvent(GameEventTypes.SoundGetABalloon.ToString());
        theBalloon.ReleaseData();
    }

    void ClearAllBalloons()
    {
        // Iterates a copy so the loop stays valid if UsingBalloon shrinks while balloons are
        // released, as ReleaseABalloon would make it.
        List<BalloonView> tmp = new List<BalloonView>();
        for (int i = 0; i < UsingBalloon.Count; i++)
        {
            tmp.Add(UsingBalloon[i]);
        }

        for (int i = 0; i < tmp.Count; i++)
        {
            BalloonView theBalloon = tmp[i];
            theBalloon.ReleaseData();
        }
    }


    public override void GameStart(params object[] obj)
    {
        ModelManager.Instance.IsSingleGamePlaying = true;
        GameObjects.SetActive(true);
        // With no levels in CurrentLevelList, the round ends at once as a loss.
        if (ModelManager.Instance.CurrentLevelList.Count >= 1)
        {
            CommandNextLevel.GetInstance().Excute();
        }
        else
        {
            RaiseEvent(GameEventTypes.GameOver.ToString(), new object[] { false });
        }
    }

    public override void GameOver(params object[] obj)
    {
        ClearAllBalloons();
        // obj[0] is the pass flag and must be a boxed bool: true plays the clearance sound, false
        // the lose sound.
        if ((bool)obj[0])
        {
            RaiseEvent(GameEventTypes.SoundClearance.ToString());
        }
        else
        {
            RaiseEvent(GameEventTypes.SoundLose.ToString());
        }
        ModelManager.Instance.IsSingleGamePlaying = false;
    }


    public void NewLevelEvent(params object[] obj)
    {
        ModelManager.Instance.MakeBalloon = false;
        // LevelID 1 to 3 picks its own background; any other ID falls back to BG1.
        switch (ModelManager.Instance.CurrLevelModel.LevelID)
        {
            case 1:
                BG.texture = BG1;
                break;
            case 2:
                BG.texture = BG2;
                break;
            case 3:
                BG.texture = BG3;
                break;
            default:
                BG.texture = BG1;
                break;
        }

        BG.ForceBuild();
    }


    /// <summary>
    /// Disables every live balloon and this component; EventGameContinue reverses both.
    /// </summary>
    public void EventGameStop(params object[] obj)
    {
        for (int i = 0; i < UsingBalloon.Count; i++)
        {
            UsingBalloon[i].enabled = false;
        }
        this.enabled = false;
    }

    public void EventGameContinue(params object[] obj)
    {
        this.enabled = true;
        for (int i = 0; i < UsingBalloon.Count; i++)
        {
            UsingBalloon[i].enabled = true;
        }
    }




    /// <summary>
    /// Copies the good config row with the given ID into a new GoodData. With no matching row,
    /// tmpConfig is null and the next line throws, and the row ID must parse as an int. Price is
    /// taken from PriceIcon.
    /// </summary>
    private GoodData GetGoodDataByID(string ID)
    {
        GoodData tmp = new GoodData();
        GoodConfigData tmpConfig = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault((item) => { return item.ID == ID; });

        tmp.ID = int.Parse(tmpConfig.ID);
        tmp.Name = tmpConfig.Name;
        tmp.Price =  tmpConfig.PriceIcon;
        tmp.Desc =  tmpConfig.Desc;
        tmp.IconName =  tmpConfig.IconName;

        return tmp;
    }

    /// <summary>
    /// obj[0] and obj[1] are the clicked balloon type and item type as ints. The first live balloon
    /// matching both is collected. With no match, the wrong-click sound plays and one angel is
    /// taken, so 2 becomes 1; at 0, SetAngleNum stops the game.
    /// </summary>
    void EventCollectABalloon(params object[] obj)
    {
        if (ModelManager.Instance.PlayerModel.IsGameStop())
        {
            return;
        }

        if(!ModelManager.Instance.CanInGameHandler)
        {
            return;
        }

        BalloonView theBalloon = UsingBalloon.FirstOrDefault((item) => { return (int)item.Type == (int)obj[0] && (int)item.ItemType == (int)obj[1]; });

        if (theBalloon != null)
        {
            CollectABalloon(theBalloon);
        }
        else
        {
            RaiseEvent(GameEventTypes.SoundButtonWrongClick.ToString());
            ModelManager.Instance.PlayerModel.SetAngleNum(ModelManager.Instance.PlayerModel.AngelNum - 1);
        }
    }

    void EventUseProp(params object[] obj)
    {
        if (ModelManager.Instance.PlayerModel.IsGameStop())
        {
            return;
        }

        if (!ModelManager.Instance.CanInGameHandler)
        {
            return;
        }

        // With stock left, each counted prop raises its skill event, whose handler spends one;
        // without stock, the pop-up for good 3, 4 or 2 is shown instead. Yaoshui has no stock
        // check and always starts a purchase of good 1 through its buy code, skipped if that row
        // is missing.
        switch ((PropTypes)(int)obj[0])
        {
            case PropTypes.Chaoren:
                if(ModelManager.Instance.PlayerModel.ChaorenNum > 0)
                {
                    RaiseEvent(GameEventTypes.SkillChaoren.ToString());
                }
                else
                {
                    GoodData tmp = GetGoodDataByID("3");
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), new object[] { UIAssetTypes.GetItemFragment, tmp });
                }
                break;
            case PropTypes.Fan:
                if (ModelManager.Instance.PlayerModel.FanNum > 0)
                {
                    RaiseEvent(GameEventTypes.SkillFan.ToString());
                }
                else
                {
                    GoodData tmp = GetGoodDataByID("4");
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), new object[] { UIAssetTypes.GetItemFragment, tmp });
                }
                break;
            case PropTypes.Xiangpini:
                if (ModelManager.Instance.PlayerModel.XiangpiniNum > 0)
                {
                    RaiseEvent(GameEventTypes.SkillXiangpini.ToString());
                }
                else
                {
                    GoodData tmp = GetGoodDataByID("2");
                    RaiseEvent(GameEventTypes.UIChanged.ToString(), new object[] { UIAssetTypes.GetItemFragment, tmp });
                }
                break;
            case PropTypes.Yaoshui:
                 GoodConfigData theData =ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault((item) => { return item.ID == "1"; });
                 if (theData != null)
                 {
                     CommandAndroidBuyItem.GetInstance(theData.BuyCode).Excute();
                 }
                break;
            default:
                break;
        }
    }

    void XiangpiniTimesUpEvent(params object[] obj)
    {
        XiangpiniAnimator.SetBool("XiangpiniFlash", false);
        XiangpiniSprite.SetSprite("None");
    }

    void FanTimesUpEvent(params object[] obj)
    {
        FanAnimator.SetBool("FanFlash", false);
        FanAnimation.Stop();
        FanSprite.SetSprite("None");
    }

    /// <summary>
    /// Spends one Chaoren and collects every live balloon through a copy of the list, scoring one
    /// point each, so three balloons on screen add 3.
    /// </summary>
    void ChaorenSkillEvent(params object[] obj)
    {
        RaiseEvent(GameEventTypes.SoundUsingChaoren.ToString());
        ModelManager.Instance.PlayerModel.ChaorenNum -= 1;
        SuperManAnimator.SetBool("SuperManFly", true);
        
        List<BalloonView> tmp = new List<BalloonView>();
        for (int i = 0; i < UsingBalloon.Count; i++)
        {
            tmp.Add(UsingBalloon[i]);
        }
        

        for (int i = 0; i < tmp.Count; i++)
        {
            CollectABalloon(tmp[i]);
        }
    }

    void XiangpiniSkillEvent(params object[] obj)
    {
        RaiseEvent(GameEventTypes.SoundUsingXiangpini.ToString());
        // Ten seconds of Xiangpini. Resetting the flags lets Update flash and raise
        // XiangpiniTimesUp again, and the flash is cleared in case an earlier use was still
        // flashing.
        ModelManager.Instance.XiangpiniTime = 10;
        ModelManager.Instance.PlayerModel.XiangpiniNum -= 1;

        m_hasSendXiangpiniTimeUp = false;
        m_hasSetXiangpiniFlash = false;

        XiangpiniAnimator.SetBool("XiangpiniFlash", false);
        XiangpiniAnimation.Play();
        XiangpiniSprite.SetSprite("None");
    }

    void FanSkillEvent(params object[] obj)
    {
        RaiseEvent(GameEventTypes.SoundFan.ToString());
        // Four seconds of fan, during which CreateAnBalloon spawns nothing; the flags are reset as
        // for Xiangpini.
        ModelManager.Instance.FanTime = 4f;
        ModelManager.Instance.PlayerModel.FanNum -= 1;
        m_hasSendFanTimeUp = false;
        FanAnimator.SetBool("FanFlash", false);
        m_hasSetFanFlash = false;
        FanAnimation.Play();
        FanSprite.SetSprite("None");
    }

    /// <summary>
    /// Clears all balloons without scoring, unlike ChaorenSkillEvent; PlayerModel.Hurt raises
    /// SkillYaoshui on every hit.
    /// </summary>
    void YaoshuiSkillEvent(params object[] obj)
    {
        RaiseEvent(GameEventTypes.SoundUsingYaoshui.ToString());
        ClearAllBalloons();
    }


    /// <summary>
    /// Holds off the end-of-level judgment, empties the field and schedules LateToStart after 2
    /// seconds. Invoke finds that method by name, so renaming it silently breaks the level start.
    /// </summary>
    private void InitNewLevel(params object[] obj)
    {
        Waitting = true;
        ClearAllBalloons();
        Invoke("LateToStart", 2f);
    }

    /// <summary>
    /// Gives the level its full time. For example, TottleTime 60 and BalloonNum 30 make TIME_COUNT
    /// 2, and the float division turns BalloonNum 0 into infinity rather than an exception.
    /// m_countTime 0 lets the first spawn attempt happen on the next frame.
    /// </summary>
    private void LateToStart()
    {
        ModelManager.Instance.PlayerModel.TimeLeft = ModelManager.Instance.CurrLevelModel.TottleTime;
        TIME_COUNT = (float)ModelManager.Instance.CurrLevelModel.TottleTime / (float)ModelManager.Instance.CurrLevelModel.BalloonNum;
        m_countTime = 0;
        Waitting = false;
    }

    private void ClearBalloonsEvent(params object[] obj)
    {
        ClearAllBalloons();
    }


    /// <summary>
    /// NewLevel is registered twice, so one event both swaps the background in NewLevelEvent and
    /// restarts the timer in InitNewLevel.
    /// </summary>
    public override void BindEvents()
    {
        base.BindEvents();
        RegistEvent(GameEventTypes.ReleaseABalloon.ToString(), new InvokeEvent(ReleaseABalloon));
        RegistEvent(GameEventTypes.ClickBalloonButton.ToString(), new InvokeEvent(EventCollectABalloon));
        RegistEvent(GameEventTypes.NewLevel.ToString(), new InvokeEvent(NewLevelEvent));
        RegistEvent(GameEventTypes.GameOver.ToString(), new InvokeEvent(GameOver));
        RegistEvent(GameEventTypes.GameStart.ToString(), new InvokeEvent(GameStart));
        RegistEvent(GameEventTypes.GameStop.ToString(), new InvokeEvent(EventGameStop));
        RegistEvent(GameEventTypes.GameContinues.ToString(), new InvokeEvent(EventGameContinue));
        RegistEvent(GameEventTypes.UseProp.ToString(), new InvokeEvent(EventUseProp));
        RegistEvent(GameEventTypes.XiangpiniTimesUp.ToString(), new InvokeEvent(XiangpiniTimesUpEvent));
        RegistEvent(GameEventTypes.FanTimesUp.ToString(), new InvokeEvent(FanTimesUpEvent));
        RegistEvent(GameEventTypes.SkillChaoren.ToString(), new InvokeEvent(ChaorenSkillEvent));
        RegistEvent(GameEventTypes.SkillXiangpini.ToString(), new InvokeEvent(XiangpiniSkillEvent));
        RegistEvent(GameEventTypes.SkillFan.ToString(), new InvokeEvent(FanSkillEvent));
        RegistEvent(GameEventTypes.SkillYaoshui.ToString(), new InvokeEvent(YaoshuiSkillEvent));
        RegistEvent(GameEventTypes.NewLevel.ToString(), new InvokeEvent(InitNewLevel));
        RegistEvent(GameEventTypes.ClearBalloon.ToString(), new InvokeEvent(ClearBalloonsEvent));

    }
}
