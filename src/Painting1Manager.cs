/*
 * Shows the painting1 dialogue when the player stands next to this object, faces it and presses Z
 * while no dialogue, menu or puzzle is open; it records no progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Painting1Manager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static, shared by all Painting1Manager instances and reassigned by each Start.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        // Looks up DialogueControl on the dialogueManager canvas, replacing any value set in the
        // Inspector.
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                // Set before the dialogue starts, so on following frames the outer check fails and
                // Z cannot restart it.
                playerControl.inDialogue = true;
                dialogueControl.PlayDialogue("painting1");
            }
        }
    }

    /// <summary>
    /// Requires the player on one of eight spots, a whole or half tile away on one axis, facing
    /// this object. Example: object at (0,0,0), player at (0.5,0,0) facing LEFT returns true;
    /// facing RIGHT returns false.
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
