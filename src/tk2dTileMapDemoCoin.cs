using UnityEngine;

/// <summary>
/// These scripts are part of the sample and not part of the TileMap package itself.
/// You don't need these unless you're trying to base your own controls on it.
/// </summary>
/// 
[AddComponentMenu("2D Toolkit/TileMap/Demo Coin")]
public class tk2dTileMapDemoCoin : MonoBehaviour {

	public tk2dSpriteAnimator animator;

	/// <summary>
	/// The animator stays off until this object becomes visible. Without one, the component
	/// disables itself.
	/// </summary>
	private void Awake() {
		if (animator == null) {
			Debug.LogError("Coin - Assign animator in the inspector before proceeding.");
			this.enabled = false;
		} else {
			animator.enabled = false;	// no point in animating if it's hidden
		}
	}

	/// <summary>
	/// Visibility callbacks toggle the animator, so it runs only while the coin is on screen.
	/// </summary>
	private void OnBecameInvisible() {
		if (animator.enabled)
			animator.enabled = false;
	}
	private void OnBecameVisible() {
		if (!animator.enabled)
			animator.enabled = true;
	}
}
