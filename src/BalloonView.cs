/*
 * Moves a pooled balloon each frame and pops it when it touches an object tagged "Tooth". While
 * ModelManager's FanTime is positive, any balloon rises and stops once its local y reaches 5000;
 * otherwise an active balloon sinks unless IsGoDown is false. During XiangpiniTime a Tooth contact
 * lifts the balloon and stops it sinking until the XiangpiniTimesUp event sets IsGoDown back.
 * Outside that time the contact pops the balloon, hurts the player by 1 and, after two 0.15 s
 * waits, returns it through base.ReleaseData. Only SetBalloonType sets m_active, so after InitData
 * a balloon does not sink until its type is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BalloonView : GameObjectView
{

    public tk2dSprite BalloonSprite;

    public tk2dSpriteAnimator TKBalloonAnimator;

    public tk2dSpriteCollectionData GameCollection;

    public tk2dSprite ItemSprite;

    public BalloonTypes Type;

    public ItemTypes ItemType;

    private bool m_active;

    /// <summary>
    /// Step scale per frame. SetBalloonSpeed turns zero or negative speeds into 1 (for example, -3
    /// becomes 1), so the direction of motion comes only from Update.
    /// </summary>
    private float m_speed = 1;

    Dictionary<BalloonTypes, string> m_nameCollection;

    private bool IsGoDown = true;
	
	// Update is called once per frame
	void Update () {
        if (ModelManager.Instance.FanTime > 0)
        {
            if (this.transform.localPosition.y < 5000)
            {
                // Negating the speed turns the down vector upward. At speed 2 the balloon climbs
                // 0.2 units per frame, with no deltaTime scaling.
                this.transform.Translate(Vector3.down * 0.100f * -m_speed);
            }
        }
        else
        {
            if (m_active)
            {
                if (IsGoDown)
                {
                    this.transform.Translate(Vector3.down * 0.100f * m_speed);
                }

            }

        }
	}

    void OnTriggerStay2D(Collider2D other)
    {

        // Forwarding Stay to Enter repeats the check on every physics step of overlap, so during
        // XiangpiniTime the balloon keeps being lifted 0.1 while it touches.
        this.OnTriggerEnter2D(other);

    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "Tooth")
        {
            if (ModelManager.Instance.XiangpiniTime > 0)
            {
                this.transform.localPosition = this.transform.localPosition + new Vector3(0,0.100f,0);
                IsGoDown = false;
            }
            else
            {
                Broke();
            }
        }
    }

    private void Broke()
    {
        RaiseEvent(GameEventTypes.SoundBalloonBroke.ToString());
        ModelManager.Instance.PlayerModel.Hurt(1);
        StartCoroutine(LateRelease());
    }
    
    public override void InitData(params object[] obj)
    {
        base.enabled = true;
        IsGoDown = true;
        TKBalloonAnimator.Stop();
        this.transform.GetComponent<CircleCollider2D>().enabled = true;
        
        base.InitData(obj);
    }

    public void SetBalloonSpeed(float speed)
    {
        if (speed<=0)
         {
             speed = 1;
         }
        this.m_speed = speed;
    }

    public void SetBalloonType(BalloonTypes theType,ItemTypes theItem)
    {
        this.Type = theType;
        this.ItemType = theItem;
        this.BalloonSprite.SetSprite(this.GameCollection, this.Type.ToString());
        this.ItemSprite.SetSprite(theItem.ToString());
        m_active = true;
    }
    public override void ReleaseData()
    {
        m_active = false;
        // The ReleaseABalloon event carries this view and is raised 0.15 s before the base release
        // runs in LateRecicle.
        this.RaiseEvent(GameEventTypes.ReleaseABalloon.ToString(), this);
        this.StartCoroutine(LateRecicle());
        
    }

    IEnumerator LateRecicle()
    {
        yield return new WaitForSeconds(0.15f);
        base.ReleaseData();
    }

    IEnumerator LateRelease()
    {
        m_active = false;
        TKBalloonAnimator.Play();
        // With the collider off no more trigger calls arrive, so Broke runs once per pop; InitData
        // turns the collider back on for reuse.
        this.transform.GetComponent<CircleCollider2D>().enabled = false;
        yield return new WaitForSeconds(0.15f);
        this.ReleaseData();
    }

    void XiangpiniTimesUp(params object[] obj)
    {
        this.IsGoDown = true;
    }
    
    public override void BindEvents()
    {
        this.RegistEvent(GameEventTypes.XiangpiniTimesUp.ToString(), XiangpiniTimesUp);
        base.BindEvents();
    }
}
