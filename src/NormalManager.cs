/*
 * Base for non-component managers. The constructor calls the virtual InitData, which calls
 * BindEvents, so overrides run before a derived constructor's body.
 */
using UnityEngine;
public class NormalManager : NormalNotifier
{
    public NormalManager()
    {
        InitData();
    }

    public virtual void InitData(params object[] data)
    {
        BindEvents();
    }

    public override void BindEvents()
	{
	}

    public virtual void GameStart(params object[] obj)
	{
	}

    public virtual void GameOver(params object[] obj)
	{
	}

    public virtual void GameLoaded(params object[] obj)
	{
	}
}
