using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts puzzle "1" when the player faces this object from an adjacent spot, but only once "Game1"
/// is recorded in GameProgress.
/// </summary>
public class MayaManager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static, so every MayaManager instance shares the last PlayerControl assigned in Start.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data
    public PuzzleControl puzzleControl;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu) {
            if (PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
                // TryGetValue only tests that the key exists; the stored bool is discarded,
                // so a false entry still unlocks the puzzle.
                if (playerControl.GameProgress.TryGetValue("Game1", out _)) {
                    puzzleControl.PlayPuzzle("1");
                }
            }
        }
    }

    /// <summary>
    /// Exact float equality: the player must sit precisely one tile or half a tile away on an axis
    /// and face this object. Example: object at (2,3), player at (2,4) facing DOWN returns true.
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
