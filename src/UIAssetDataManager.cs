/*
 * Hands out UI items from the inherited pool through a static Instance that is set in Awake.
 * CreateAnIttem picks an item by the enum name of its first argument and passes all of its
 * arguments to that item's Fragment, if it has one.
 */
using UnityEngine;

public class UIAssetDataManager : UIAssetManager
{

    private static UIAssetDataManager m_instance;

    public UIAssetDataManager()
    { 
    }

    public static UIAssetDataManager Instance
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


    public GameObject CreateAnIttem(params object[] obj)
    {
        
        // obj[0] must be a boxed UIAssetTypes value; the whole array, including this type, is
        // passed on to Show.
        UIAssetTypes type = (UIAssetTypes)(obj [0]);
        GameObject itemObj = GetAnItem(type.ToString());
        Fragment fragment = itemObj.GetComponent<Fragment>();
        if (fragment != null)
            fragment.Show (obj);
        return itemObj;
    }

}
