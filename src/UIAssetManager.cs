/*
 * Hands out, prewarms and takes back UI objects through UIAssetPool, keeping them as children of
 * this manager's transform.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAssetManager : MonoManager
{
    protected static List<PrefabData> AssetList;

    /// <summary>
    /// Setting transform.parent keeps world scale, so localScale is reset to one afterwards. The
    /// item is placed at local (9999, 9999, 0), and callers must move it where needed.
    /// </summary>
    public GameObject GetAnItem(string thePrefab)
    {
        GameObject item = UIAssetPool.Pop(thePrefab) as GameObject;
        item.transform.parent = this.transform;
        item.transform.localPosition = new Vector3(9999,9999,0);
        item.transform.localScale =Vector3.one;
        item.SetActive(true);
        return item;
    }

    public GameObject InitAnItem(string thePrefab)
    {
        if (thePrefab != null)
        {
            GameObject item = UIAssetPool.Push(thePrefab);
            item.transform.parent = this.transform;
            item.transform.localPosition =new Vector3(9999, 9999, 0);
            item.transform.localScale =Vector3.one;
            item.SetActive(false);
            return item;
        }
        Debug.LogError("The Item Prefab is null");
        return null;
    }

    /// <summary>
    /// Only reparents and deactivates; position and scale are left for GetAnItem to reset on the
    /// next use.
    /// </summary>
    public void RecicleAnItem(GameObject theObject)
    {
        if (theObject != null)
        {
            theObject.transform.parent = this.transform;
            theObject.SetActive(false);
            UIAssetPool.Recover(theObject);
        }
        else
        {
            Debug.Log("The Item dosnt exsist!");
        }
    }

    public void ReleaseATypeAsset(UIAssetTypes theType)
    {
        UIAssetPool.ReleaseATypeOfAsset(theType);
    }

    public override void InitData()
    {
    }
}
