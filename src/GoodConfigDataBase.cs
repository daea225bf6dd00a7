using UnityEngine;

/// <summary>
/// Goods table, set on ConfigManager in the inspector. IDs are text: "1" to "10".
/// </summary>
public class GoodConfigDataBase : ScriptableObject
{
    public GoodConfigData[] _dataTable;
}

/// <summary>
/// One good: sprite names for its icon and price, and the pay code billing is asked for.
/// </summary>
[System.Serializable]
public class GoodConfigData
{
    public string ID;
    public string Name;
    public string PriceIcon;
    public string Desc;
    public string IconName;
    public string BuyCode;
    public string AppID;
    public string AppKey;
}
