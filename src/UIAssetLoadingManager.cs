/*
 * Pre-creates UI prefab instances at startup, InitNums[i] of each (or 10 where InitNums is
 * shorter), and survives scene loads. Unlike the non-UI loader, it leaves the created items where
 * InitAnItem puts them.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class UIAssetLoadingManager : UIAssetManager
{

    public List<string> Prefabs;    // 所有资源列表
    public List<int> InitNums;      // 资源初始化数量

    #region Functions

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // AssetList must be filled before base.InitData runs, so InitAssetData comes first.
        InitAssetData();
        base.InitData();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitAssetData()
    {
        AssetList = new List<PrefabData>();
        for (int i = 0; i < Prefabs.Count; i++)
        {
            PrefabData assetData = new PrefabData();
            assetData.Prefab = Prefabs[i];
            // For example, Prefabs {A, B} with InitNums {3} yield 3 of A and 10 of B.
            if (i < InitNums.Count)
                assetData.InitNum = InitNums[i];
            else
                assetData.InitNum = 10;
            AssetList.Add(assetData);
        }
        for (int i = 0; i < AssetList.Count;i++ )
        {
            for (int j = 0; j < AssetList[i].InitNum; j++)
            {
                // The returned item is not used here; creating it is what fills the pool.
                GameObject item = InitAnItem(AssetList[i].Prefab);
            }
        }
    }






    #endregion
}
