/*
 * Shows one of three gift packages, chosen from info[1] or at random when no type is given, by
 * toggling the matching group and title sprite. Haohua and Tuhao load goods config rows "9" and
 * "10", and the Get button runs an Android purchase with that row's BuyCode. Any other type is
 * handled by the default branches: Get and Close both raise ShowHand and close the popup. Closing
 * a Haohua or Tuhao package raises BackToStartView instead.
 */
using UnityEngine;
using System.Linq;

public class GiftPackageFragmentScript : Fragment
{
    PackageType m_pkgType;

    public GameObject TuhaoGroup;

    public GameObject HaohuaGroup;

    public GameObject XinshouGroup;

    public UISprite Tittle;

    GoodConfigData m_data;

    public override void Show(params object[] info)
    {
        if (info.Length < 2)
        {
            // The int overload of Random.Range excludes its upper bound, so this yields only 1 or
            // 2.
            m_pkgType = (PackageType)Random.Range(1, 3);
        }
        else
        {
            // info[1] must be a boxed int.
            m_pkgType = (PackageType)((int)info[1]);
        }
        TuhaoGroup.SetActive(m_pkgType == PackageType.Tuhao);
        HaohuaGroup.SetActive(m_pkgType== PackageType.Haohua);
        XinshouGroup.SetActive(m_pkgType == PackageType.Xinshou);

        switch (m_pkgType)
        {
            case PackageType.Haohua:
                Tittle.spriteName = "TittleHaohua";
                m_data = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(item =>item.ID == "9");
                break;
            case PackageType.Tuhao:
                Tittle.spriteName = "TittleTuhao";
                m_data = ConfigManager.Instance.GoodConfigDataBase._dataTable.FirstOrDefault(item => item.ID == "10");
                break;
            // The default branch loads no config row, so m_data keeps whatever an earlier Show
            // set.
            default:
                Tittle.spriteName = "TittleXinshou";
                break;
        }
        base.Show(info);
    }
	
    public void ButtonGetEvent()
    {
        switch (m_pkgType)
        {
            case PackageType.Haohua:
                // BuyCode is read from the row chosen in Show, so Show must have run with this
                // same package type.
                CommandAndroidBuyItem.GetInstance(m_data.BuyCode).Excute();
                break;
            case PackageType.Tuhao:
                CommandAndroidBuyItem.GetInstance(m_data.BuyCode).Excute();
                break;
            default:
                this.RaiseEvent(GameEventTypes.ShowHand.ToString());
                this.ChangeUI(UIAssetTypes.ClosePop);
                break;
        }
    }

    public void ButtonCloseEvent()
    {
        switch (m_pkgType)
        {
            // Both paid packages leave for the start view on close, while the other type only
            // closes the popup.
            case PackageType.Tuhao:
            case PackageType.Haohua:
                this.RaiseEvent(GameEventTypes.BackToStartView.ToString());
                break;
            default:
                this.RaiseEvent(GameEventTypes.ShowHand.ToString());
                this.ChangeUI(UIAssetTypes.ClosePop);
                break;
        }
    }


    public override void BindEvents()
    {
 
        base.BindEvents();
    }
}
