/*
 * Chooses between two conversations when the player faces this character and presses Z with no
 * dialogue, menu or puzzle open. If PuzzleProgress holds Puzzle1 it plays navy2 and records Game2;
 * otherwise it plays navy1 and records Game1. Game1 is the key MayaManager tests before it opens
 * puzzle 1, so the first talk here unlocks that puzzle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavyManager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static, shared by all NavyManager instances and reassigned by each Start.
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
                // Only presence is tested; the stored value is discarded.
                if (playerControl.PuzzleProgress.TryGetValue("Puzzle1", out _)) {
                    // Both branches raise inDialogue before playing, so the check above blocks new
                    // Z presses while it stays true.
                    playerControl.inDialogue = true;
                    dialogueControl.PlayDialogue("navy2");
                    try {
                        // A duplicate Add throws ArgumentException; the catch makes repeat
                        // conversations harmless and keeps a single Game2 entry.
                        playerControl.GameProgress.Add("Game2", true);
                    } catch (System.ArgumentException) {}
                } else {
                    playerControl.inDialogue = true;
                    // Until Puzzle1 is recorded every talk replays navy1; after the first time the
                    // catch below absorbs the duplicate Game1.
                    dialogueControl.PlayDialogue("navy1");
                    try {
                        playerControl.GameProgress.Add("Game1", true);
                    } catch (System.ArgumentException) {}
                }
            }
        }
    }

    /// <summary>
    /// Eight accepted spots: one tile or half a tile above, right, below or left, each with the
    /// player facing this object. Example: object at (4,4,0), player at (4,5,0) facing DOWN returns
    /// true.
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
