/// <summary>
/// Two tip content levels, ContextLevel1 at 0 and ContextLevel2 at 1.
/// </summary>
public enum TipType
{
    ContextLevel1,
    ContextLevel2
}
