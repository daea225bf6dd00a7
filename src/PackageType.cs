/// <summary>
/// Gift package tiers with explicit values 1 to 3, so 0 matches no member.
/// </summary>
public enum PackageType
{
    Tuhao = 1,
    Haohua = 2,
    Xinshou = 3
}
