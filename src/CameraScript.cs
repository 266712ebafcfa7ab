/*
 * Keeps the camera 8 units right of the player and 10 back on z while the player exists.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public GameObject player;
	void Start()
    {
        
	}

	void Update ()
    {
        if (player != null)
            transform.position = player.transform.position + new Vector3(8, 0, -10);
	}
}
