/*
 * Opens puzzle "5" when the player faces this object from an adjacent spot and presses Z with no
 * puzzle, dialogue or menu open. Unlike the character managers, it neither checks nor records a
 * progress key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Passport1Manager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static per class; each Passport1Manager's Start overwrites it.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data
    public PuzzleControl puzzleControl;

    // Start is called before the first frame update
    void Start()
    {
        // Only PlayerControl is fetched here; puzzleControl is taken as assigned in the Inspector.
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // This class never sets inPuzzle itself; the check only blocks re-entry once inPuzzle is
        // true.
        if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                puzzleControl.PlayPuzzle("5");
            }
        }
    }

    /// <summary>
    /// Eight accepted spots: one or half a tile above, right, below or left, with the player facing
    /// this object. Example: object at (6,2,0), player at (5,2,0) facing RIGHT returns true; at
    /// (5.5,2,0) facing RIGHT it also returns true.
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
