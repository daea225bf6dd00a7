/*
 * Connects the prop buttons to their counters. Each button method raises UseProp with its prop
 * type, and each registered count-change event updates one counter object. A counter is hidden
 * when its count is zero or less, and its direct child named Label shows the number.
 */
using UnityEngine;

public class PropButtons : Fragment
{
    #region public variables
    public GameObject ChaorenNumObject;

    public GameObject XiangpiniNumObject;

    public GameObject FanNumObject;

    public GameObject LifePointNumObject;
    #endregion

    #region public methods

    public void ButtonChaorenEvent()
    {
        RaiseEvent(GameEventTypes.UseProp.ToString(), PropTypes.Chaoren);
    }

    public void ButtonYaoshuiEvent()
    {
        RaiseEvent(GameEventTypes.UseProp.ToString(), PropTypes.Yaoshui);
    }

    public void ButtonFanEvent()
    {
        RaiseEvent(GameEventTypes.UseProp.ToString(), PropTypes.Fan);
    }

    public void ButtonXiangpiniEvent()
    {
        RaiseEvent(GameEventTypes.UseProp.ToString(), PropTypes.Xiangpini);
    }


    #endregion

    #region registed events

    private void EventChaorenNumChange(params object[] obj)
    {
        // obj[0] must be a boxed int; a count of 0 hides the object but still writes "0" to its
        // label.
        int num = (int)obj[0];
        ChaorenNumObject.SetActive(num > 0);
        // FindChild searches only direct children, by name, on every call.
        ChaorenNumObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = num.ToString();
    }

    private void EventFanNumChange(params object[] obj)
    {
        int num = (int)obj[0];
        FanNumObject.SetActive(num > 0);
        FanNumObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = num.ToString();

    }

    private void EventXiangpiniNumChange(params object[] obj)
    {
        int num = (int)obj[0];
        XiangpiniNumObject.SetActive(num > 0);
        XiangpiniNumObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = num.ToString();

    }

    private void EventLifePointNumChange(params object[] obj)
    {
        int num = (int)obj[0];
        LifePointNumObject.SetActive(num > 0);
        LifePointNumObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = num.ToString();

    }
    #endregion

    public override void BindEvents()
    {
        // The life-point counter listens to LifePointChangeEvent; the other three listen to their
        // own NumChange events.
        RegistEvent(GameEventTypes.XiangpiniNumChange.ToString(), EventXiangpiniNumChange);
        RegistEvent(GameEventTypes.ChaorenNumChange.ToString(), EventChaorenNumChange);
        RegistEvent(GameEventTypes.FanNumChange.ToString(), EventFanNumChange);
        RegistEvent(GameEventTypes.LifePointChangeEvent.ToString(), EventLifePointNumChange);
    }
}
