/*
 * One daily reward row. It shows icon, count and day sprites from a RewardItemData, and only the
 * row for the current login day has its Get button enabled.
 */
using UnityEngine;

public class ItemRewardScript : Fragment
{

    public UISprite ItemIcon;

    public UISprite ItemNum;

    public UISprite ItemDay;

    public UIButton GetButton;

    public void SetData(RewardItemData data)
    {
        this.ItemIcon.spriteName = data.IconName;
        // Sprite names are built from the data; for example, Num 3 gives "Num3" and DayNum "2"
        // gives "Day2".
        this.ItemNum.spriteName = "Num" + data.Num.ToString();
        this.ItemDay.spriteName = "Day" + data.DayNum;
        // LoginDays is compared as text with DayNum, so LoginDays 2 enables only the row whose
        // DayNum is "2".
        this.GetButton.enabled = ModelManager.Instance.LoginDays.ToString() == data.DayNum;
        // A disabled button is tinted to half brightness grey; an enabled one shows white.
        this.GetButton.gameObject.GetComponent<UISprite>().color = this.GetButton.enabled ? Color.white : new Color(0.5f,0.5f,0.5f,1);
    }

    public override void Hide(params object[] info)
    {
        this.gameObject.name = "ItemReward";
        base.Hide(info);
    }

    public void ButtonGetEvent()
    {
        CommandGetReward.GetInstance().Excute();
    }

}
