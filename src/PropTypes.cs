/// <summary>
/// Prop kinds numbered 0 to 3 in declaration order, Chaoren first.
/// </summary>
public enum PropTypes
{
    Chaoren,
    Fan,
    Xiangpini,
    Yaoshui,
}
