/*
 * Plays the mrsblack3 dialogue and records Game8 in the player's GameProgress when the player
 * faces this character from an adjacent spot and presses Z, while no dialogue, menu or puzzle is
 * open. PlayerIsTalkable decides adjacency and facing from exact positions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MrsBlack2Manager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static, so all MrsBlack2Manager instances share it; each Start reassigns it.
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
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                // Set before PlayDialogue, so on later frames the check above fails while
                // inDialogue stays true and Z cannot restart the conversation.
                playerControl.inDialogue = true;
                dialogueControl.PlayDialogue("mrsblack3");
                try {
                    // Dictionary.Add throws ArgumentException on a duplicate key; catching it lets
                    // the player repeat the conversation while Game8 stays recorded once.
                    playerControl.GameProgress.Add("Game8", true);
                } catch (System.ArgumentException) {}
            }
        }
    }

    /// <summary>
    /// Accepts eight spots: one tile or half a tile above, right of, below or left of this object,
    /// each with the player facing back toward it. Example: object at (0,0,0), player at (-0.5,0,0)
    /// facing RIGHT returns true.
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
