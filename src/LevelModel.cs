/*
 * Holds the settings of one level, copied from the LevelDataBase row whose ID equals the given
 * string; SetCurrentLevel can be called again to reload the same object for another level.
 */
using UnityEngine;
using System.Linq;

public class LevelModel : BaseModel {

    /// <summary>
    /// LevelID
    /// </summary>
    public int LevelID;

    /// <summary>
    /// LeveInnerID
    /// </summary>
    public int LevelInerID;

    /// <summary>
    /// lLevelName
    /// </summary>
    public string LevelName;

    /// <summary>
    /// BalloonNum 
    /// </summary>
    public int BalloonNum;

    /// <summary>
    /// TottleTime
    /// </summary>
    public int TottleTime;

    /// <summary>
    /// SpeedUp
    /// </summary>
    public float SpeedUp;

    /// <summary>
    /// SpeedDown
    /// </summary>
    public float SpeedDown;

    /// <summary>
    /// MaxBalloonNum
    /// </summary>
    public int MaxBalloonNum;

    /// <summary>
    /// ClearanceNum
    /// </summary>
    public int ClearanceNum;

    /// <summary>
    /// Difficuty
    /// </summary>
    public int Difficuty;

    /// <summary>
    /// BalloonOutUp
    /// </summary>
    public float BalloonOutUp;

    /// <summary>
    /// BalloonOutDown
    /// </summary>
    public float BalloonOutDown;

    public int PassBalloonNum;

    public string LevelDsc;

    public bool IsShowTip;

    public LevelModel (string levelID)
	{
        SetCurrentLevel(levelID);
    }

    public void SetCurrentLevel(string levelID)
    {
       // FirstOrDefault yields null when no row matches, and the next line then throws
       // NullReferenceException.
       LevelData level = ConfigManager.Instance.LevelDataBase._dataTable.FirstOrDefault((item) => { return item.ID == levelID; });
       // Row IDs have the form outer|inner: "2|3" gives LevelID 2 and LevelInerID 3, while an ID
       // without '|' makes IDs[1] throw.
       string[] IDs = level.ID.Split('|');
       LevelID = int.Parse(IDs[0]);
       LevelInerID = int.Parse(IDs[1]);
       LevelName = level.Name;
       // These row fields are strings, so int.Parse throws FormatException on non-numeric text;
       // the speeds use the invariant culture so "1.5" parses the same under any device locale.
       TottleTime = int.Parse(level.TottleTime);
       BalloonNum = int.Parse(level.BalloonNum);
       SpeedUp = float.Parse(level.SpeedUp, System.Globalization.CultureInfo.InvariantCulture);
       SpeedDown = float.Parse(level.SpeedDown, System.Globalization.CultureInfo.InvariantCulture);
       MaxBalloonNum = level.MaxBalloonNum;
       Difficuty = level.Difficuty;
       // Fixed at 10 for every level rather than read from the row.
       ClearanceNum = 10;
       BalloonOutUp = level.BalloonOutUp;
       BalloonOutDown = level.BalloonOutDown;
       PassBalloonNum = level.PassBalloonNum;
       LevelDsc = level.PassDsc;
       // True only when the row holds exactly 1.
       IsShowTip = level.IsShowTip == 1;
    }
}
