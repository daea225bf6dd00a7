/*
 * Lays out the in-game counter groups for the current level. SetData hides the balloon and time
 * groups, then re-enables them at fixed local y offsets chosen by difficulty. Difficulties 1 to 5
 * show only the balloon group; any other value shows both, one above the other.
 */
using UnityEngine;

public class CounttingLables :Fragment
{
    /// <summary>
    /// Fixed local y positions: m_d21Y and m_d22Y place the time and balloon groups together, m_d1Y
    /// places the balloon group alone.
    /// </summary>
    const int m_d21Y = -45;
    const int m_d22Y = -126;
    const int m_d1Y = -69;
    #region public variables
    public GameObject TimeGroup;
    public GameObject BalloonGroup;
    public GameObject AnglerGroup;
    public UILabel AngelLable;

    public UILabel TimeLable;
    #endregion

    #region public methods

    public void SetData(LevelModel level)
    {
        BalloonGroup.SetActive(false);
        TimeGroup.SetActive(false);
        switch (level.Difficuty)
        {
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
                BalloonGroup.SetActive(true);
                // Only y is replaced; x and z keep their current values.
                BalloonGroup.transform.localPosition = new Vector3(BalloonGroup.transform.localPosition.x, m_d1Y,
                                                                   BalloonGroup.transform.localPosition.z);
                break;
            default:
                BalloonGroup.SetActive(true);
                TimeGroup.SetActive(true);
                BalloonGroup.transform.localPosition = new Vector3(BalloonGroup.transform.localPosition.x, m_d22Y,
                                                                   BalloonGroup.transform.localPosition.z);
                TimeGroup.transform.localPosition = new Vector3(TimeGroup.transform.localPosition.x, m_d21Y,
                                                                TimeGroup.transform.localPosition.z);
                break;
        }
    }

    public void BuyAngler()
    {
        
    }

    #endregion


    public override void BindEvents()
    {
    }
}
