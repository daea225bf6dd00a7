using UnityEngine;

public class CameraController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Puts the camera at x=0, y=0, z=-10 once, when the object starts.
        transform.position = new Vector3(0, 0, -10);
    }


}
