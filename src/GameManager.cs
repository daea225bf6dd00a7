/*
 * Exposes the GameManager through a static Instance, which stays null until InitData runs, and
 * stops the device screen from sleeping.
 */
using UnityEngine;

public class GameManager : MonoManager
{

    private static GameManager m_instance;

    #region Functions

    public static GameManager Instance
    {
        get
        {
            return m_instance;
        }
    }

    public override void InitData()
    {
        m_instance = this;

        Screen.sleepTimeout = SleepTimeout.NeverSleep;   
        
    }
    protected override void Update()
    {
        base.Update();
    }
    #endregion
}
