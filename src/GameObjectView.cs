/*
 * Base for pooled scene objects: InitData records the AssetTypes from obj[0], ReleaseData returns
 * the object to AssetDataManager's pool, and Update turns each left mouse press into a TochScreen
 * call.
 */
using UnityEngine;
public abstract class GameObjectView : MonoNotifier
{
    public Animator MyAnimator;
    public AssetTypes MyType;

    public virtual void InitData(params object[] obj)
    {
        MyType = (AssetTypes)obj[0];
    }

    public virtual void ReleaseData()
    {
        AssetDataManager.Instance.RecicleAnItem(gameObject);
    }


	/// <summary>
	/// Overrides must call base.Update to keep TochScreen firing.
	/// </summary>
	protected virtual void Update ()
	{
		if(Input.GetMouseButtonDown(0)){
			TochScreen();
		}
	}

	public virtual void TochScreen(){}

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
