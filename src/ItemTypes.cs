/// <summary>
/// Item kinds numbered from zero, with None at 0 and so the default.
/// </summary>
public enum ItemTypes
{
    None,
    Dog,
    Bird,
    B1,
    B2,
    B3
}
