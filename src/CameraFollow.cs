using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    //Used to access the player in order to move the camera correctly
    public Transform target;

    public Vector3 offset;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The offset is added in world space, so the camera keeps a fixed distance and does not
        // turn with the rolling player.
        transform.position = target.position + offset;
    }
}
