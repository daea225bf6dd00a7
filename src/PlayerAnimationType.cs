/// <summary>
/// Player animation states, with DoNothing at 0 and so the default.
/// </summary>
public enum PlayerAnimationType
{
    DoNothing,
    BlackBoyJump,
    BlackBoyJumpLow,
    BlackBoyRuning,
    BlackBoyDead,
}
