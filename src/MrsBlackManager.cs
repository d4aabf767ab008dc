/*
 * Plays the mrsblack2 dialogue and records Game4 in GameProgress when the player, with no
 * dialogue, menu or puzzle open, stands next to this character, faces it and presses Z. Start also
 * puts the character's animator into its downward idle state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MrsBlackManager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data
    public Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
        // Starts the MrsBlack_Idle_Down state at once, so the character faces down from its first
        // frame.
        animator.Play("MrsBlack_Idle_Down");
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                // Raised before the dialogue starts so the outer check blocks further Z presses
                // until inDialogue is false again.
                playerControl.inDialogue = true;
                dialogueControl.PlayDialogue("mrsblack2");
                try {
                    // A second conversation hits a duplicate key; the caught ArgumentException
                    // means repeat talks only replay the dialogue.
                    playerControl.GameProgress.Add("Game4", true);
                } catch (System.ArgumentException) {}
            }
        }
    }

    /// <summary>
    /// Compares the player's position with eight spots, one tile or half a tile out on each side,
    /// and requires facing toward this object. Example: object at (2,5,0), player at (3,5,0) facing
    /// LEFT returns true; the same spot facing UP returns false.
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
