using UnityEngine;

/// <summary>
/// Start and Update are empty, so this component has no behaviour of its own.
/// </summary>
public class InitFragmentScript : MonoBehaviour
{
    
	// Use this for initialization
	void Start ()
	{
	    

	}

	// Update is called once per frame
	void Update ()
	{
	}
}
