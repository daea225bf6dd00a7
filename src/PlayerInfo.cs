/// <summary>
/// Copyable value holding one player's name, id, best score and rank.
/// </summary>
public struct PlayerInfo
{
    public string Name;

    public int ID;

    public int HighScore;

    public int Rank;
}
