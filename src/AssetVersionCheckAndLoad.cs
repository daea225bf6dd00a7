using System.Collections;
using UnityEngine;

/// <summary>
/// Loading scene: downloads the prefab, scene and UI bundles one after the other, loads the game
/// scene from the scene bundle, then raises GameInitFinishEvent.
/// </summary>
public class AssetVersionCheckAndLoad : MonoNotifier
{
    /// <summary>
    /// The download in progress, shown by LoadingFragmentScript.
    /// </summary>
    public static WWW NetWWW;

    public string PrefabsBundleURL;
    public string ScenesBundleURL;
    public string UIPrefabsBundleURL;
    public string GameSceneName;

    protected override void Start()
    {
        base.Start();
        StartCoroutine(LoadBundles());
    }

    IEnumerator LoadBundles()
    {
        NetWWW = new WWW(PrefabsBundleURL);
        yield return NetWWW;
        AssetPool.PrefabsBundle = NetWWW.assetBundle;

        NetWWW = new WWW(ScenesBundleURL);
        yield return NetWWW;
        AssetPool.ScenesBundle = NetWWW.assetBundle;

        NetWWW = new WWW(UIPrefabsBundleURL);
        yield return NetWWW;
        UIAssetPool.UIPrefabsBundle = NetWWW.assetBundle;

        // The pools of the game scene take their prefabs from the bundles as they wake.
        Application.LoadLevel(GameSceneName);
        RaiseEvent(GameEventTypes.GameInitFinishEvent.ToString());
    }

    public override void BindEvents()
    {
    }
}
