/*
 * Drives the in-game HUD. Each frame it shows the remaining time, and Show fills the score and
 * angel labels and hands the current level to the balloon buttons and counters. It reacts to the
 * registered ScoreAdd, NewLevel, GameStart and AngleChangeEvent events. Reaching the level's pass
 * count runs the next-level command. A new level with a tip turns off in-game input while the
 * NextLevel animation plays, and SetButtonEnable turns it back on one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class PlayingFragmentScript : Fragment
{
    #region public varaiables
    public UILabel ScoreLable;

    public UILabel TimeLable;

    public UILabel AngelLable;

    public Animator MyAnimator;

    public UILabel NextLabel;

    public UILabel NextDscLabel;

    public BalloonsButton BalloonButton;

    public PropButtons PropButtons;

    public CounttingLables CounttingLables;
    #endregion

    #region public methods
    private void Update()
    {
        // The cast truncates toward zero and one is added, so 2.3 seconds left shows 3 and 0.4
        // shows 1.
        TimeLable.text = ((int)(ModelManager.Instance.PlayerModel.TimeLeft) + 1).ToString();
    }

    public override void Show(params object[] info)
    {
        base.Show(info);
        ScoreLable.text = ModelManager.Instance.PlayerModel.GamingScore.ToString();
        AngelLable.text = ModelManager.Instance.PlayerModel.AngelNum.ToString();
        BalloonButton.SetData(ModelManager.Instance.CurrLevelModel);
        CounttingLables.SetData(ModelManager.Instance.CurrLevelModel);

        // The counts are re-applied 0.2 s later by LateShowNum.
        StartCoroutine(LateShowNum());
    }

    private IEnumerator LateShowNum()// this data not intime,need coroutine
    {
        yield return new WaitForSeconds(0.2f);
        // Each self-assignment leaves the value unchanged; any effect comes from the property
        // setters.
        ModelManager.Instance.PlayerModel.ChaorenNum = ModelManager.Instance.PlayerModel.ChaorenNum;
        ModelManager.Instance.PlayerModel.FanNum = ModelManager.Instance.PlayerModel.FanNum;
        ModelManager.Instance.PlayerModel.XiangpiniNum = ModelManager.Instance.PlayerModel.XiangpiniNum;
        ModelManager.Instance.PlayerModel.LivePoints = ModelManager.Instance.PlayerModel.LivePoints;
    }

    /// <summary>
    /// Clears the NextLevel animator flag and hides the label, then sets both CanInGameHandler and
    /// MakeBalloon back to true.
    /// </summary>
    public void SetNextLevelFalse()
    {
        MyAnimator.SetBool("NextLevel", false);
        NextLabel.gameObject.SetActive(false);
        ModelManager.Instance.CanInGameHandler = true;
        ModelManager.Instance.MakeBalloon = true;
    }
    #endregion

    #region registed Methods

    public override void GameStart(params object[] obj)
    {
        ScoreLable.text = "0";
    }

    public override void GameOver(params object[] obj)
    {
    }

    private void ScoreAdd(params object[] obj)
    {
        // obj[0] must be a boxed int, because the cast below unboxes it; e.g. score 10 with
        // PassBalloonNum 10 runs the next-level command.
        ScoreLable.text = obj[0].ToString();

        if ((int)obj[0] >= ModelManager.Instance.CurrLevelModel.PassBalloonNum)
        {
            CommandNextLevel.GetInstance().Excute();
        }
    }

    private void AngleChangeEvent(params object[] obj)
    {
        AngelLable.text = obj[0].ToString();
    }

    public void NewLevelEvent(params object[] obj)
    {
        NextLabel.gameObject.SetActive(true);
        NextLabel.text = ModelManager.Instance.CurrLevelModel.LevelInerID.ToString();
        NextDscLabel.text = ModelManager.Instance.CurrLevelModel.LevelDsc;
        BalloonButton.SetData(ModelManager.Instance.CurrLevelModel);

        // Without a tip the label still shows, but input is left as it was and no animation
        // starts.
        if (ModelManager.Instance.CurrLevelModel.IsShowTip)
        {
            ModelManager.Instance.CanInGameHandler = false;
            MyAnimator.SetBool("NextLevel", true);
            // Invoke finds the method by name, so SetButtonEnable must keep this exact name.
            Invoke("SetButtonEnable", 1f);
        }
    }

    private void SetButtonEnable()
    {
        ModelManager.Instance.CanInGameHandler = true;
    }
    #endregion

    public override void BindEvents()
    {
        // Each handler is keyed by the enum member's name; base.BindEvents runs after these
        // registrations.
        RegistEvent(GameEventTypes.ScoreAdd.ToString(), ScoreAdd);
        RegistEvent(GameEventTypes.NewLevel.ToString(), NewLevelEvent);
        RegistEvent(GameEventTypes.GameOver.ToString(), GameOver);
        RegistEvent(GameEventTypes.GameStart.ToString(), GameStart);
        RegistEvent(GameEventTypes.AngleChangeEvent.ToString(), AngleChangeEvent);

        base.BindEvents();
    }
}
