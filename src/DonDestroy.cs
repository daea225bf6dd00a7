using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads; a copy placed in each scene would add one more every
/// time that scene loads.
/// </summary>
public class DonDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
	}
}
