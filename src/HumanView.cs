/*
 * Plays the player's death and jump animations on both the tk2d animator and the Unity Animator,
 * and returns to running after each jump.
 */
using UnityEngine;

public class HumanView : BiologicalView {

	public GameObject MyCollider;

	public override void Dead()
	{
		base.Dead();
		TK2DAnimation.Play(PlayerAnimationType.BlackBoyDead.ToString());
	}

	
	public override void JumpHigh()
	{
		base.JumpHigh();
		TK2DAnimation.Play(PlayerAnimationType.BlackBoyJump.ToString());
		MyAnimator.Play(PlayerAnimationType.BlackBoyJump.ToString());
		// Invoke finds ResetToRunning by name, so renaming it breaks the reset. A jump within a
		// second of another queues a second reset.
		Invoke("ResetToRunning",1f);
	}
	
	public override void JumpLow()
	{
		base.JumpLow();
		TK2DAnimation.Play(PlayerAnimationType.BlackBoyJump.ToString());
		MyAnimator.Play(PlayerAnimationType.BlackBoyJumpLow.ToString());
		Invoke("ResetToRunning",1f);
	}

	 protected void ResetToRunning()
	{
		TK2DAnimation.Play(PlayerAnimationType.BlackBoyRuning.ToString());
		MyAnimator.Play(PlayerAnimationType.DoNothing.ToString());
		MyCollider.transform.localPosition = Vector3.zero;
	}
}
