/*
 * Rebuilds the leaderboard list when shown. After a short delay it calls Hide on every existing
 * row and creates one ItemRank row per player under ListObject. It then repositions the grid and
 * updates the scroll view. ReturnMain requests ClosePop.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class RankFragmentScript : Fragment 
{
    public Transform ListObject;
    public UIScrollView Scrollview;
    public UIGrid Grid;

    public override void Show(params object[] info)
    {
        StartCoroutine(ShowItems());
        base.Show(info);
    }

    IEnumerator ShowItems()
    {
        // StartCoroutine runs only up to this yield, so base.Show executes before the rebuild.
        yield return new WaitForSeconds(0.01f);
        //hide all exsiting object
        List<GameObject> recicleObject = new List<GameObject>();
        // Children are copied into a list first, so the loop over them does not depend on what
        // Hide does to the hierarchy.
        for (int i = 0; i < ListObject.childCount; i++)
            recicleObject.Add(ListObject.GetChild(i).gameObject);

        for (int i = 0; i < recicleObject.Count; i++)
        {
            recicleObject[i].gameObject.GetComponent<Fragment>().Hide();
        }

        for (int i = 0; i < ModelManager.Instance.PlayerModel.Players.Count; i++)
        {
            GameObject item = UIAssetDataManager.Instance.CreateAnIttem(UIAssetTypes.ItemRank);
            // The local position is set before parenting; assigning parent afterwards keeps the
            // world position.
            item.transform.localPosition = Vector3.one;
            item.transform.parent = ListObject;
            item.GetComponent<RankItem>().SetData(ModelManager.Instance.PlayerModel.Players[i]);
        }
        Grid.Reposition();
        Scrollview.UpdatePosition();
    }

    public void ReturnMain()
    {
        ButtonClickSound();
        ChangeUI(UIAssetTypes.ClosePop);
    }

    public override void BindEvents()
    {
        base.BindEvents();
    }
}
