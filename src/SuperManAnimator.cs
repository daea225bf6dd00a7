/*
 * Holds an Animator; SetDefault clears its "SuperManFly" bool parameter.
 */
using UnityEngine;

public class SuperManAnimator : MonoBehaviour
{
	
	public Animator MyAnimator;

    public void SetDefault()
    {
        this.MyAnimator.SetBool("SuperManFly", false);
    }
	
}
