/*
 * Plays the picture2 dialogue when Z is pressed while the player is next to this object and facing
 * it. Only inDialogue gates the interaction; inMenu and inPuzzle are not consulted here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Picture2Manager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static, so all Picture2Manager instances share one PlayerControl reference set by Start.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // Just inDialogue is tested; an open menu or puzzle does not stop the Z check below.
        if (!playerControl.inDialogue) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                // Raised before PlayDialogue so later frames skip this block until inDialogue is
                // false again.
                playerControl.inDialogue = true;
                dialogueControl.PlayDialogue("picture2");
            }
        }
    }

    /// <summary>
    /// Matches eight spots, one or half a tile out on each axis, and needs the player facing this
    /// object; Vector3 == allows only tiny float error. Example: object at (5,3,0), player at
    /// (4,3,0) facing RIGHT returns true.
    /// </summary>
    bool PlayerIsTalkable() {
        if (player.transform.position == (transform.position + Vector3.up) && playerControl.direction == playerControl.DOWN) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.right) && playerControl.direction == playerControl.LEFT) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.down) && playerControl.direction == playerControl.UP) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.left) && playerControl.direction == playerControl.RIGHT) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.up*.5f) && playerControl.direction == playerControl.DOWN) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.right*.5f) && playerControl.direction == playerControl.LEFT) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.down*.5f) && playerControl.direction == playerControl.UP) {
            return true;
        } else if (player.transform.position == (transform.position + Vector3.left*.5f) && playerControl.direction == playerControl.RIGHT) {
            return true;
        }
        return false;
    }
}
