/*
 * Pools instantiated prefabs by name so objects are reused rather than recreated. AssetPool serves
 * scene prefabs from PrefabsBundle and UIAssetPool serves UI prefabs from UIPrefabsBundle; each
 * keeps, per name, a free list and an in-use list in static dictionaries. Pop moves the front free
 * object to the in-use list, Recover moves it back, and ReleaseATypeOfAsset destroys both lists
 * for one enum-named type. AssetDataManager exposes the scene pool through a singleton and
 * initialises views on the items it hands out.
 */
using UnityEngine;
using System.Collections.Generic;

public static class AssetPool
{
    /// <summary>
    /// Must be assigned before any Push or Pop that instantiates, since GetInstance loads from it.
    /// </summary>
    public static AssetBundle PrefabsBundle;
    public static AssetBundle ScenesBundle;
    static Dictionary<string, List<GameObject>> m_assetCollections = new Dictionary<string, List<GameObject>>();
    static Dictionary<string, List<GameObject>> m_usingAssetCollections = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// Always instantiates a new object and appends it to the free list, so the returned object is
    /// also available to a later Pop. A missing key is added first, and then the call repeats once.
    /// </summary>
    public static GameObject Push(string name)
    {
        string theKey = name;
        if (m_assetCollections.ContainsKey(theKey))
        {
            GameObject theObject = GetInstance(name);
                m_assetCollections[theKey].Add(theObject);
            return theObject;
        }
        else
        {
            AddNewKey(theKey);
            return Push(name);
        }
    }

    /// <summary>
    /// Example: after two Pushes of one name the free list is [A, B]. Pop returns A and leaves free
    /// [B] and in use [A]. Recover(A) then gives free [B, A] and in use []. An empty free list
    /// yields a new instance that is not recorded as in use.
    /// </summary>
    public static GameObject Pop(string name)
    {
        string theKey = name;
        if (m_assetCollections.ContainsKey(theKey))
        {
            if (m_assetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_assetCollections[theKey][0];
                AddNewUsingKey(theKey);
                m_usingAssetCollections[theKey].Add(m_assetCollections[theKey][0]);
                m_assetCollections[theKey].RemoveAt(0);
                return theObject;
            }
            else
            {
                return GetInstance(name);
            }
        }
        else
        {
            AddNewKey(theKey);
            return Pop(name);
        }
    }

    /// <summary>
    /// theObject.name must already be a key of the free dictionary, which GetInstance's renaming
    /// and Push or Pop arrange; otherwise the indexer throws KeyNotFoundException.
    /// </summary>
    public static void Recover(GameObject theObject)
    {
        string theKey = theObject.name;
        m_assetCollections[theKey].Add(theObject);
        AddNewUsingKey(theKey);
        m_usingAssetCollections[theKey].Remove(theObject);
    }

    /// <summary>
    /// Keys are AssetTypes member names, so only prefabs named exactly like a member are reached. A
    /// key never pooled is ignored, and a key whose list is empty only logs an error. Destroy takes
    /// effect at the end of the frame, and UnloadUnusedAssets runs after each non-empty list is
    /// cleared.
    /// </summary>
    public static void ReleaseATypeOfAsset(AssetTypes type)
    {
        string theKey = type.ToString();

        if (m_assetCollections.ContainsKey(theKey))
        {
            if (m_assetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_assetCollections[theKey][0];
                for (int i = 0; i < m_assetCollections[theKey].Count; i++)
                {
                    GameObject.Destroy(m_assetCollections[theKey][i]);
                }
                m_assetCollections[theKey].Clear();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                Debug.LogError("The type dosnt exsist in resource!");
            }
        }


        if (m_usingAssetCollections.ContainsKey(theKey))
        {
            if (m_usingAssetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_usingAssetCollections[theKey][0];
                for (int i = 0; i < m_usingAssetCollections[theKey].Count; i++)
                {
                    GameObject.Destroy(m_usingAssetCollections[theKey][i]);
                }
                m_usingAssetCollections[theKey].Clear();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                Debug.LogError("The type dosnt exsist in using!");
            }
        }
    }

    static GameObject GetInstance(string name)
    {
        // Unity names clones with a "(Clone)" suffix; resetting the name to the key lets Recover
        // find the right lists by name.
        GameObject theObject = GameObject.Instantiate(PrefabsBundle.Load(name)) as GameObject;
        theObject.name = name;
        return theObject;
    }

    /// <summary>
    /// Dictionary.Add throws on an existing key, so callers check ContainsKey first.
    /// </summary>
    static void AddNewKey(string key)
    {
        List<GameObject> newList = new List<GameObject>();
        m_assetCollections.Add(key, newList);
    }

    /// <summary>
    /// Checks the key first because Pop and Recover call it on every use.
    /// </summary>
    static void AddNewUsingKey(string key)
    {
        if (!m_usingAssetCollections.ContainsKey(key))
        {
            List<GameObject> newList = new List<GameObject>();
            m_usingAssetCollections.Add(key, newList);
        }
    }
}

/// <summary>
/// Mirrors AssetPool with its own static dictionaries, so the same name pooled in both classes has
/// two separate pools.
/// </summary>
public static class UIAssetPool
{
    public static AssetBundle UIPrefabsBundle;
    static Dictionary<string, List<GameObject>> m_assetCollections = new Dictionary<string, List<GameObject>>();
    static Dictionary<string, List<GameObject>> m_usingAssetCollections = new Dictionary<string, List<GameObject>>();

    public static GameObject Push(string name)
    {
        string theKey = name;
        if (m_assetCollections.ContainsKey(theKey))
        {
            GameObject theObject = GetInstance(name);
            m_assetCollections[theKey].Add(theObject);
            return theObject;
        }
        else
        {
            AddNewKey(theKey);
            return Push(name);
        }
    }

    public static GameObject Pop(string name)
    {
        string theKey = name;
        if (m_assetCollections.ContainsKey(theKey))
        {
            if (m_assetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_assetCollections[theKey][0];
                AddNewUsingKey(theKey);
                m_usingAssetCollections[theKey].Add(m_assetCollections[theKey][0]);
                m_assetCollections[theKey].RemoveAt(0);
                return theObject;
            }
            else
            {
                return GetInstance(name);
            }
        }
        else
        {
            AddNewKey(theKey);
            return Pop(name);
        }
    }

    public static void Recover(GameObject theObject)
    {
        string theKey = theObject.name;
        m_assetCollections[theKey].Add(theObject);
        AddNewUsingKey(theKey);
        m_usingAssetCollections[theKey].Remove(theObject);
    }

    public static void ReleaseATypeOfAsset(UIAssetTypes type)
    {
        string theKey = type.ToString();

        if (m_assetCollections.ContainsKey(theKey))
        {
            if (m_assetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_assetCollections[theKey][0];
                for (int i = 0; i < m_assetCollections[theKey].Count; i++)
                {
                    GameObject.Destroy(m_assetCollections[theKey][i]);
                }
                m_assetCollections[theKey].Clear();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                Debug.LogError("The type dosnt exsist in resource!");
            }
        }


        if (m_usingAssetCollections.ContainsKey(theKey))
        {
            if (m_usingAssetCollections[theKey].Count > 0)
            {
                GameObject theObject = m_usingAssetCollections[theKey][0];
                for (int i = 0; i < m_usingAssetCollections[theKey].Count; i++)
                {
                    GameObject.Destroy(m_usingAssetCollections[theKey][i]);
                }
                m_usingAssetCollections[theKey].Clear();
                Resources.UnloadUnusedAssets();
            }
            else
            {
                Debug.LogError("The type dosnt exsist in using!");
            }
        }
    }

    static GameObject GetInstance(string name)
    {
        Object theInstance = GameObject.Instantiate(UIPrefabsBundle.Load(name));
        GameObject theObject = theInstance as GameObject;
        theObject.name = name;
        return theObject;
    }

    static void AddNewKey(string key)
    {
        List<GameObject> newList = new List<GameObject>();
        m_assetCollections.Add(key, newList);
    }

    static void AddNewUsingKey(string key)
    {
        if (!m_usingAssetCollections.ContainsKey(key))
        {
            List<GameObject> newList = new List<GameObject>();
            m_usingAssetCollections.Add(key, newList);
        }
    }
}




public class AssetDataManager : AssetManager
{


    /// <summary>
    /// Set in Awake. Instance is null until an AssetDataManager has awakened, and the last one to
    /// awaken replaces earlier ones.
    /// </summary>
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
    /// obj[0] must be a boxed AssetTypes, and its name selects the prefab. The whole array,
    /// including that first element, is forwarded to GameObjectView.InitData and then to
    /// Fragment.Show when the object carries those components. Example: passing (t, 3) for some
    /// AssetTypes t pops the prefab named t.ToString() and passes [t, 3] to both.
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
