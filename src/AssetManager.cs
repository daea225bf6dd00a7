/*
 * Base manager that wraps AssetPool: GetAnItem activates a pooled object, InitAnItem prewarms one
 * inactive instance, and RecicleAnItem parks an object under this transform and returns it to the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetManager : MonoManager
{
    protected static List<PrefabData> AssetList;
    public GameObject GetAnItem(string thePrefab)
    {
        GameObject item = AssetPool.Pop(thePrefab) as GameObject;
        item.SetActive(true);
        return item;
    }

    /// <summary>
    /// A null name is logged and returns null rather than reaching AssetPool.
    /// </summary>
    public GameObject InitAnItem(string thePrefab)
    {
        if (thePrefab != null)
        {
            GameObject item = AssetPool.Push(thePrefab);
            item.SetActive(false);
            return item;
        }
        Debug.LogError("The Item Prefab is null");
        return null;
    }

    public void RecicleAnItem(GameObject theObject)
    {
        if (theObject != null)
        {
            // Reparenting under this manager keeps recycled objects in one place in the hierarchy.
            theObject.transform.parent = transform;
            theObject.SetActive(false);
            AssetPool.Recover(theObject);
        }
        else
        {
            Debug.Log("The Item dosnt exsist!");
        }
    }

    public void ReleaseATypeAsset(AssetTypes theType)
    {
        AssetPool.ReleaseATypeOfAsset(theType);
    }

    public override void InitData()
    {
    }
}
public class PrefabData{
    public string Prefab;
    public int InitNum;
}
