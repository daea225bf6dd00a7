/*
 * Builds a pool of prefab instances at startup. Each name in Prefabs is paired with a count from
 * InitNums, and that many instances are created through the inherited InitAnItem. The instances
 * are parented under this object and parked off-screen, and then the base InitData runs. The
 * object survives scene loads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// 资源加载管理器
/// 用来代替游戏的prefab资源管理
/// </summary>
public class AssetLoadingManager : AssetManager
{

    public List<string> Prefabs;    // 所有资源列表
    public List<int> InitNums;      // 资源初始化数量

    #region Functions

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // InitAssetData runs first, so AssetList is already filled when base.InitData is called.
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
            // A missing count defaults to 10; for example, 3 prefabs with InitNums {5} give counts
            // 5, 10 and 10.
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
                GameObject item = InitAnItem(AssetList[i].Prefab);
                item.transform.parent = transform;
                // The local position (9999, 9999) keeps pooled items far out of view until they
                // are used.
                item.transform.localPosition = new Vector3(9999f, 9999f, 0f);
            }
        }
    }
    #endregion
}
