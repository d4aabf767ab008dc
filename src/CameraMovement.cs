using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public Transform player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The z of -10 keeps the camera in front of the 2D scene, while x and y track the player
        // exactly with no smoothing.
        transform.position = new Vector3(player.position.x, player.position.y, -10);
    }
}
