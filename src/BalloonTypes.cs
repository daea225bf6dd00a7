/// <summary>
/// Lists the six balloon colours that the balloon buttons select and report.
/// </summary>
public enum BalloonTypes
{
    Pink,
    Blue,
    Yellow,
    Purple,
    Green,
    Red
}
