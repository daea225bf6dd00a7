/*
 * Fills one leaderboard row from a PlayerInfo and tints it when the row's ID matches
 * HttpService.Uid.
 */
using UnityEngine;

public class RankItem : Fragment 
{
    PlayerInfo m_data;
    public UISprite ItemIcon;
    public UILabel LableName;
    public UILabel LableScore;
    public UILabel LableRank;
    public UISprite BG;

    public void SetData(PlayerInfo data)
    {
        m_data = data;
        // Ranks 1 to 3 give NO1 to NO3; any higher rank gives NOO.
        ItemIcon.spriteName = "NO" + (m_data.Rank > 3 ? "O" : m_data.Rank.ToString());
        LableName.text = data.Name;
        LableScore.text = data.HighScore.ToString();
        LableRank.text = m_data.Rank.ToString();
        // The matching player's row is light red; all others are white.
        BG.color = m_data.ID.ToString() == HttpService.Uid ? new Color(1f, 0.5f, 0.5f, 1f) : new Color(1f, 1f, 1f, 1f);
    }

    public override void Hide(params object[] info)
    {
        
        base.Hide(info);
    }
}
