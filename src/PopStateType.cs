/// <summary>
/// Two pop-up states, NoAngle at 0 and NoLife at 1.
/// </summary>
public enum PopStateType { 
    NoAngle,
    NoLife
}
