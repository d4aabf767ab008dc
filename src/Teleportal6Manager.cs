/*
 * Sends the player to (48.5, 5) when it stands on this portal outside puzzles, dialogue and menus.
 * justTeleported, cleared by PlayerControl's next step, keeps it from firing again in the
 * meantime.
 */
using UnityEngine;

public class Teleportal6Manager : MonoBehaviour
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
            playerControl.transform.position= new Vector3(48.5f, 5, 0);
            movePoint.transform.position = new Vector3(48.5f, 5, 0);
            playerControl.justTeleported = true;
        }
    }

    private bool PlayerIsOnTeleportal(){
        // Matches the player half a unit above the portal, the same offset PlayerControl's wall
        // raycasts use.
        if(player.transform.position == new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+0.5f, gameObject.transform.position.z)){
            return true;
        }
        return false;
    }
}
