/*
 * Shows one good's icon and price sprites and, when bought, runs the purchase command with its
 * BuyID.
 */
using UnityEngine;

public class ShopItem : Fragment 
{
    GoodData m_data;
    public UISprite ItemIcon;
    public UISprite ItemPrice;
    public void SetData(GoodData data)
    {
        m_data = data;
        ItemIcon.spriteName = m_data.IconName;
        ItemPrice.spriteName = m_data.Price;
    }

    public void ButtonBuy()
    {

        CommandAndroidBuyItem.GetInstance(m_data.BuyID).Excute();
    }
}
