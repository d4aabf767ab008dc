/*
 * Sends the player to (12.5, -8) when it stands on this portal outside puzzles, dialogue and
 * menus. justTeleported, cleared by PlayerControl's next step, keeps it from firing again in the
 * meantime.
 */
using UnityEngine;

public class Teleportal2Manager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;

    public static PlayerControl playerControl;
    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsOnTeleportal() && !playerControl.justTeleported){
            playerControl.transform.position= new Vector3(12.5f, -8f, 0);
            movePoint.transform.position = new Vector3(12.5f, -8f, 0);
            playerControl.justTeleported = true;
        }
    }

    private bool PlayerIsOnTeleportal(){
        // Matches the player half a unit above the portal, the offset PlayerControl subtracts from
        // movePoint before raycasting.
        if(player.transform.position == new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+0.5f, gameObject.transform.position.z)){
            return true;
        }
        return false;
    }
}
