using UnityEngine;



/// <summary>
/// Singleton for creating pooled game objects. Instance stays null until this component's Awake has
/// run.
/// </summary>
public class AssetDataManager : AssetManager
{


    private static AssetDataManager m_instance;

    public AssetDataManager()
    { 
    }

    public static AssetDataManager Instance
    {
        get
        {
            return m_instance;
        }
    }


    void Awake()
    {
        m_instance = this;
    }


    /// <summary>
    /// obj[0] must be a boxed AssetTypes value, and its name is the pool key. The whole array, type
    /// included, goes on to the view and the fragment.
    /// </summary>
    public GameObject CreateAnIttem(params object[] obj)
    {
        
        AssetTypes type = (AssetTypes)(obj[0]);
        GameObject itemObj = GetAnItem (type.ToString ());
        GameObjectView go = itemObj.GetComponent<GameObjectView> ();
        Fragment fragment = itemObj.GetComponent<Fragment>();
        if (go != null)
            go.InitData (obj);
        if (fragment != null)
            fragment.Show (obj);
        return itemObj;
    }

}
