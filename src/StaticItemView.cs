/*
 * Scene object view that adds only a tk2d sprite reference.
 */
using UnityEngine;

public class StaticItemView : GameObjectView 
{
	public tk2dBaseSprite TK2DSprite;
}
