/// <summary>
/// Enumerates asset kinds: none, player and balloon.
/// </summary>
public enum AssetTypes
{
    None,
    Player,
    Balloon
}
