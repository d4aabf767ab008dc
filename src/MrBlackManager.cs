/*
 * Once Puzzle7 is recorded, lets the player talk to this character to save the game and move to
 * the ClosingCinematic scene. Update requires no open dialogue, menu or puzzle, a true
 * PlayerIsTalkable and a Z press, then writes the same PlayerPrefs save as the pause menu's save
 * entry before loading that scene. Without Puzzle7 the key press does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

public class MrBlackManager : MonoBehaviour
{
    public GameObject player; //player gameobject
    public Transform movePoint; //movePoint gameobject at player's feet
    public Canvas dialogueManager; //DialogueManager gameobject
    /// <summary>
    /// Static: shared by every MrBlackManager and overwritten by each instance's Start.
    /// </summary>
    public static PlayerControl playerControl; //PlayerControl script to access data
    public DialogueControl dialogueControl; //DialogueControl script to access data
    public PlayableDirector director;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // All five conditions share one && chain, so PlayerIsTalkable runs only when no dialogue,
        // menu or puzzle is open.
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z)) {
            // Only the key's presence matters; its bool value is discarded.
            if (playerControl.PuzzleProgress.TryGetValue("Puzzle7", out _)) {
                // Saving happens before LoadScene so this run's state is stored before the scene
                // changes. Example: x 7.2 saves as 7.5, y 3.6 saves as 4.
                PlayerPrefs.SetFloat("PlayerPosX", (Mathf.Floor(player.transform.position.x)) + .5f);
                PlayerPrefs.SetFloat("PlayerPosY", Mathf.Round(player.transform.position.y));

                PlayerPrefs.SetString("PlayerScene", SceneManager.GetActiveScene().name);
                
                PlayerPrefs.SetInt("PlayerScore", playerControl.score);
                PlayerPrefs.SetString("StartTime", playerControl.startTime);
                PlayerPrefs.SetInt("DistanceTravelled", playerControl.distanceTravelled);

                // Each progress key is saved as 1; the dictionaries' bool values are not written.
                foreach (string g in playerControl.GameProgress.Keys) {
                    PlayerPrefs.SetInt(g, 1);
                }

                foreach (string p in playerControl.PuzzleProgress.Keys) {
                    PlayerPrefs.SetInt(p, 1);
                }

                SceneManager.LoadScene("ClosingCinematic");
            }
        }

    }

    /// <summary>
    /// True only when the player stands one tile or half a tile beside this object on one axis and
    /// faces it: above facing DOWN, right facing LEFT, below facing UP, left facing RIGHT. Unity's
    /// Vector3 == allows only a tiny tolerance, so the player must be on one of these eight spots.
    /// Example: object at (3,2,0), player at (3,2.5,0) facing DOWN returns true; at (3,2.4,0) it
    /// returns false.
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
