/*
 * Base for pooled UI panels: Show records the panel's UIAssetTypes from the first argument and
 * activates it, while Hide hands the object to UIAssetDataManager.Instance.RecicleAnItem and
 * deactivates it.
 */
using UnityEngine;
public abstract class Fragment: MonoNotifier
{
    public UIAssetTypes MyType;
    protected Animator m_animator;
	public bool ButtonSoundSwitch = true;
    public  virtual void Show(params object[] info)
    {
        MyType = (UIAssetTypes)info[0];
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// Passes the caller's array as the event's parameter array, so UIChanged listeners receive it
    /// unchanged.
    /// </summary>
    public void ChangeUI( params object[] theType)
    {
        this.RaiseEvent(GameEventTypes.UIChanged.ToString(), theType);
    }

	public void ButtonClickSound()
	{
		if(ButtonSoundSwitch){
			this.RaiseEvent(GameEventTypes.SoundButtonClick.ToString());
		}
	}
    public virtual void Hide(params object[] info)
    {
        UIAssetDataManager.Instance.RecicleAnItem(gameObject);
        this.gameObject.SetActive(false);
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
