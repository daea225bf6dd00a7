/*
 * Holds the shop's goods and reward items; InitData replaces both with empty lists before the base
 * initialisation runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShopModel : BaseModel {

    public List<GoodData> Goods;
    public List<RewardItemData> RewardItems;

    public ShopModel()
    {

    }

    public override void InitData(params object[] data)
    {
        Goods = new List<GoodData>();
        RewardItems = new List<RewardItemData>();
        base.InitData(data);
    }
}
