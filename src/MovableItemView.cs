/*
 * Scene object view that adds a tk2d sprite and its animator.
 */
using UnityEngine;

public class MovableItemView : GameObjectView 
{
	public tk2dSpriteAnimator TK2DAnimation;
	public tk2dBaseSprite TK2DSprite;
}
