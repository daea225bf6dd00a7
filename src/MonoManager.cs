/*
 * Base for scene managers: Start first binds events through MonoNotifier.Start and then calls
 * InitData, so handlers are registered before data setup raises events.
 */
using UnityEngine;
public abstract class MonoManager : MonoNotifier
{
    public abstract void InitData();

    protected  override void Start()
    {
        base.Start();
        InitData();
    }
	protected virtual void Update () {
	 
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
