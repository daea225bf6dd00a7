/*
 * Plain value record for one shop good; ShopItem uses Price as a sprite name.
 */
using UnityEngine;

/// <summary>
/// 商品数据结构
/// </summary>
public struct GoodData
{
    public int ID;
    public string Name;
    public string Price;
    public string Desc;
    public string IconName;
    public string BuyID;
    public string AppID;
    public string AppKey;
}
