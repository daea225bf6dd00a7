/*
 * Rebuilds the daily reward list each time the fragment is shown. It hides every existing row
 * under ListParentObject, then creates one ItemReward row for each entry in ShopModel.RewardItems,
 * fills it and names it by its DayNum. Last, it re-lays out the grid and the scroll view so the
 * new rows are placed.
 */
using System.Collections.Generic;
using UnityEngine;

public class DaylyRewardFragmentScript : Fragment
{
    public Transform ListParentObject;
    public UIScrollView Scrollview;
    public UIGrid Grid;


    public override void Show(params object[] info)
    {
        base.Show(info);
        
        List<GameObject> temp = new List<GameObject>();
        for (int i = 0; i < this.ListParentObject.transform.childCount; i++)
        {
            temp.Add(this.ListParentObject.GetChild(i).gameObject);
        }

        for (int i = 0; i < temp.Count; i++)
        {
            // Old rows are hidden, not destroyed; their Hide also resets each row's name to
            // "ItemReward", dropping the day name given below.
            temp[i].GetComponent<ItemRewardScript>().Hide();
        }

        for (int i = 0; i < ModelManager.Instance.ShopModel.RewardItems.Count;i++ )
        {
            GameObject theItem = UIAssetDataManager.Instance.CreateAnIttem(UIAssetTypes.ItemReward);
            theItem.transform.localPosition = Vector3.one;
            theItem.transform.parent = this.ListParentObject;
            theItem.GetComponent<ItemRewardScript>().SetData(ModelManager.Instance.ShopModel.RewardItems[i]);
            // Each row is named by its DayNum, for example "3" for the third day.
            theItem.name = ModelManager.Instance.ShopModel.RewardItems[i].DayNum;
        }
        // Reposition runs after every row is parented, so the grid lays out the full new set at
        // once.
        Grid.Reposition();
        Scrollview.UpdatePosition();
    }

    public override void Hide(params object[] info)
    {
        base.Hide(info);
    }

  
    public override void BindEvents()
    {
        base.BindEvents();
    }
}
