using UnityEngine;

/// <summary>
/// Level table, set on ConfigManager in the inspector. Level IDs have the form "world|inner".
/// </summary>
public class LevelDataBase : ScriptableObject
{
    public LevelData[] _dataTable;
}

/// <summary>
/// One row of the level table; the text fields are parsed by LevelModel.
/// </summary>
[System.Serializable]
public class LevelData
{
    public string ID;
    public string Name;
    public string TottleTime;
    public string BalloonNum;
    public string SpeedUp;
    public string SpeedDown;
    public int MaxBalloonNum;
    public int Difficuty;
    public float BalloonOutUp;
    public float BalloonOutDown;
    public int PassBalloonNum;
    public string PassDsc;
    public int IsShowTip;
}
