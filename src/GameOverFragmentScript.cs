/*
 * Game-over popup that fills the score, high score and title sprite from PlayerModel before
 * showing; the replay button plays a click and switches to the gift package fragment.
 */
using UnityEngine;

public class GameOverFragmentScript : Fragment
{

    public UILabel ScoreLabel;

    public UISprite NameSprite;

    public UILabel HighScoreLabel;

    public UILabel LevelRankLabel;

    public override void Show(params object[] info)
    {
            // Labels are set before base.Show, so the popup appears with the current game's
            // values.
            this.ScoreLabel.text = ModelManager.Instance.PlayerModel.GamingScore.ToString();
            this.HighScoreLabel.text = ModelManager.Instance.PlayerModel.HistoryHighScore.ToString();
            this.NameSprite.spriteName = ModelManager.Instance.PlayerModel.GetTittle;
            base.Show(info);
    }

    public override void Hide(params object[] info)
    {
        base.Hide(info);
    }

    public void ReplayEvent()
    {
        this.ButtonClickSound();
        this.ChangeUI(UIAssetTypes.GiftPackageFragment);
    }
}
