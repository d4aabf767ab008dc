/*
 * Plays the navy3 dialogue and adds Game9 to GameProgress when Z is pressed while the player
 * stands beside this character facing it and no dialogue, menu or puzzle is open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Navy2Manager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static per class: every Navy2Manager shares it, and the last Start to run sets it.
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
                // Raising the flag first keeps this Update from starting the dialogue again on the
                // next frames while inDialogue stays true.
                playerControl.inDialogue = true;
                dialogueControl.PlayDialogue("navy3");
                try {
                    // Add on an existing key throws ArgumentException; catching it means talking
                    // again leaves GameProgress unchanged.
                    playerControl.GameProgress.Add("Game9", true);
                } catch (System.ArgumentException) {}
            }
        }
    }

    /// <summary>
    /// Returns true for eight positions, one or half a tile away on one axis, with the player
    /// facing this object; Vector3 == tolerates only tiny float error. Example: object at (1,1,0),
    /// player at (1,0,0) facing UP returns true; at (1,0.25,0) it returns false.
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
