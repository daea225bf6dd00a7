/*
 * Player character view on top of HumanView. InitData clears m_isPlaying and then places the
 * player at local (-1.6, 0, 0), game start resets the player to running before the base logic, and
 * game over plays death before it. The other overrides only pass through to the base.
 */
using UnityEngine;

public class PlayerView : HumanView
{
    private bool m_isPlaying;

    protected override void Update()
    {
        base.Update();
    }
    
    public override void InitData(params object[] obj)
    {
        m_isPlaying = false;
        base.InitData(obj);
        // The position is set after base.InitData, so it overrides any position the base sets.
        this.transform.localPosition = new Vector3(-1.6f,0,0);
    }

    public override void TochScreen()
    {
        base.TochScreen();
    }
    public override void BindEvents()
    {
        base.BindEvents();
    }


    public override void GameStart(params object[] obj)
    {

        // The running state is reset before the base start logic runs.
        this.ResetToRunning();
        base.GameStart(obj);

    }

    public override void GameOver(params object[] obj)
    {
        this.Dead();
        base.GameOver(obj);
    }
    public override void GameLoaded(params object[] obj)
    {
        base.GameLoaded(obj);
        
    }
}
