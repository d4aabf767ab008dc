/*
 * When the player is free of dialogue, menus and puzzles, stands beside this object and faces it,
 * pressing Z starts the "book1" dialogue. Start caches the player's PlayerControl and the
 * DialogueControl on the dialogue canvas. Update then polls those flags and the player's position
 * every frame.
 */
using UnityEngine;

public class Book1Manager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;
    /// <summary>
    /// Static, so all Book1Manager instances share one reference, and each instance's Start
    /// overwrites it.
    /// </summary>
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;

    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        // Looked up from the canvas here, so any value set on this field beforehand is replaced.
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle)
        {
            if (PlayerIsTalkable())
            {
                if (Input.GetKeyDown("z"))
                {
                    // The flag is set before the dialogue starts, so this guard fails on the
                    // following frames and holding or repeating Z cannot restart it.
                    playerControl.inDialogue = true;
                    dialogueControl.PlayDialogue("book1");
                }
            }
        }
        
    }
    

    bool PlayerIsTalkable()
    {
        // The eight checks pair each of four offsets, at one unit and at half a unit, with the
        // facing that points back at this object. For example, standing to the right at +1 x
        // requires facing LEFT. The position must match almost exactly, since Vector3 equality has
        // a tiny tolerance.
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
