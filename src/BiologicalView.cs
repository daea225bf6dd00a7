/*
 * Scene object view with a tk2d animator and empty jump and death hooks for subclasses.
 */
using UnityEngine;

public class BiologicalView : GameObjectView
{
	public tk2dSpriteAnimator TK2DAnimation;

	public virtual void JumpHigh(){}

	public virtual void JumpLow(){}

	public virtual void Dead(){}
}
