/*
 * Popup for a good passed in info[1]. Showing it raises GameStop, and Hide or the close button
 * raises GameContinues. The OK button maps the good's numeric ID to the goods config row with the
 * same ID as a string and runs an Android purchase command with that row's BuyCode.
 */
using UnityEngine;
using System.Linq;


using JsonFx.Json;
using LitJson;


public class GetItemFragmentScript : Fragment
{

    public UISprite ItemSprite;

    public UISprite ItemDetailSprite;

    private GoodData m_goodData;

    public override void Show(params object[] info)
    {
        // info[1] must be a GoodData; with fewer than two entries this index throws. info[0] is
        // not read here.
        this.m_goodData = (GoodData)info[1];
        this.ItemSprite.spriteName = this.m_goodData.IconName;
        // The description sprite name is the icon name plus "Desc", for example "X" gives "XDesc".
        this.ItemDetailSprite.spriteName = this.m_goodData.IconName + "Desc";

        RaiseEvent(GameEventTypes.GameStop.ToString());
        base.Show(info);
    }

    public override void Hide(params object[] info)
    {
        RaiseEvent(GameEventTypes.GameContinues.ToString());
        base.Hide(info);
    }

    public void ButtonOKEvent()
    {
        this.ButtonClickSound();
        // Only IDs 2, 3 and 4 start a purchase. Any other ID does nothing, and so does a matching
        // ID with no config row, since FirstOrDefault then gives null.
        switch (this.m_goodData.ID)
        {
            case 2 :
                GoodConfigData item = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(i => i.ID == "2");
                if (item != null)
                {
                    CommandAndroidBuyItem.GetInstance(item.BuyCode).Excute();
                }
                break;
            case 3:
                item = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(i => i.ID == "3");
                if (item != null)
                {
                    CommandAndroidBuyItem.GetInstance(item.BuyCode).Excute();
                }
                break;
            case 4:
                item = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(i => i.ID == "4");
                if (item != null)
                {
                    CommandAndroidBuyItem.GetInstance(item.BuyCode).Excute();
                }
                break;
            default:
                break;

        }
    }

    public void ButtonClose()
    {
        this.ChangeUI(UIAssetTypes.ClosePop);
        // Closing raises GameContinues here itself rather than relying on Hide.
        RaiseEvent(GameEventTypes.GameContinues.ToString());
    }

    public override void BindEvents()
    {
 
        base.BindEvents();
    }
    
}
