/*
 * Holds the level and goods configuration databases set on the component. It exposes them through
 * a static Instance, which is null until Awake runs.
 */
using UnityEngine;

public class ConfigManager : MonoManager
{
    private static ConfigManager m_instance;

    public LevelDataBase LevelDataBase = null;
    public GoodConfigDataBase GoodConfigDataBase = null;

    #region Functions
    public static ConfigManager Instance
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

    public override void InitData() 
    {

    }
    #endregion
}
