/*
 * Starts the "wonder1" dialogue when Z is pressed while the player stands beside this object
 * facing it and no dialogue, menu or puzzle is open. Start caches both controllers; Update sets
 * inDialogue before playing, which blocks repeat triggers until something clears it.
 */
using UnityEngine;


public class WonderManager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;
    /// <summary>
    /// Static, so every WonderManager shares this reference and the last one to run Start sets it.
    /// </summary>
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;

    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }
   

    void Update()
    {
        if (playerControl.inDialogue == false && playerControl.inMenu == false && playerControl.inPuzzle == false)
        {
            if (PlayerIsTalkable() == true)
            {
                if (Input.GetKeyDown("z"))
                {
                    playerControl.inDialogue = true;
                    dialogueControl.PlayDialogue("wonder1");
                }
            }
        }
    }

    /// <summary>
    /// Accepts the player one or half a unit away along an axis and facing this object, e.g.
    /// standing at this position plus (0, 1, 0) with direction DOWN. Vector3 == tolerates only tiny
    /// differences, so other spots never match.
    /// </summary>
    private bool PlayerIsTalkable()
    {
        if (player.transform.position == transform.position + Vector3.up && playerControl.direction == playerControl.DOWN)
            return true;

        if (player.transform.position ==  transform.position + Vector3.right && playerControl.direction == playerControl.LEFT)
            return true;

        if (player.transform.position == transform.position + Vector3.down && playerControl.direction == playerControl.UP)
            return true;

        if (player.transform.position ==  transform.position + Vector3.left && playerControl.direction == playerControl.RIGHT)
            return true;

        if (player.transform.position == transform.position + Vector3.up*0.5f && playerControl.direction == playerControl.DOWN)
            return true;

        if (player.transform.position ==  transform.position + Vector3.right*0.5f && playerControl.direction == playerControl.LEFT)
            return true;

        if (player.transform.position == transform.position + Vector3.down*0.5f && playerControl.direction == playerControl.UP)
            return true;

        if (player.transform.position ==  transform.position + Vector3.left*0.5f && playerControl.direction == playerControl.RIGHT)
            return true;

        return false;
    }
}
