/*
 * Each frame, if the player is not in a puzzle, dialogue or menu, stands next to this object and
 * faces it, pressing Z opens puzzle "7" through the assigned PuzzleControl. Start caches the
 * player's PlayerControl in a static field, so every Board1Manager instance shares whichever one
 * ran Start last.
 */
using UnityEngine;

public class Board1Manager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;
    /// <summary>
    /// Start never fills this in, so it must already point at a PuzzleControl before the first
    /// Update, or the call below fails.
    /// </summary>
    public PuzzleControl puzzleControl;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // All three flags must be clear, so Z cannot open the puzzle over a screen that is already
        // open.
        if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu)
        {
            if (PlayerIsTalkable())
            {
                if (Input.GetKeyDown("z"))
                {
                    puzzleControl.PlayPuzzle("7");
                }
            }
        };
    }
    
    bool PlayerIsTalkable()
    {
        // True only when the player stands one or half a unit from this object on an axis and
        // faces it. With this object at (3,4,0), a player at (3,5,0) or (3,4.5,0) facing DOWN
        // passes, but one at (4,4,0) facing UP fails. Unity's Vector3 equality allows only tiny
        // float differences.
        if (player.transform.position == transform.position + Vector3.up && playerControl.direction == playerControl.DOWN)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.right && playerControl.direction == playerControl.LEFT)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.down && playerControl.direction == playerControl.UP)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.left && playerControl.direction == playerControl.RIGHT)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.up * 0.5f && playerControl.direction == playerControl.DOWN)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.right * 0.5f && playerControl.direction == playerControl.LEFT)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.down * 0.5f && playerControl.direction == playerControl.UP)
        {
            return true;
        }
        else if (player.transform.position == transform.position + Vector3.left * 0.5f && playerControl.direction == playerControl.RIGHT)
        {
            return true;
        }
        return false;
    }
}
