/*
 * Sends the player to (31.5, -16) when it stands on this portal outside puzzles, dialogue and
 * menus. justTeleported, cleared by PlayerControl's next step, keeps it from firing again in the
 * meantime.
 */
using UnityEngine;

public class Teleportal1Manager : MonoBehaviour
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
            playerControl.transform.position= new Vector3(31.5f, -16f, 0);
            // movePoint must move as well, or PlayerControl would glide the player back to its old
            // target.
            movePoint.transform.position = new Vector3(31.5f, -16f, 0);
            playerControl.justTeleported = true;
        }
    }

    private bool PlayerIsOnTeleportal(){
        if(player.transform.position == new Vector3(gameObject.transform.position.x, gameObject.transform.position.y+0.5f, gameObject.transform.position.z)){
            return true;
        }
        return false;
    }
}
