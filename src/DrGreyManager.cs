/*
 * Starts the drgrey1 dialogue when the player stands beside this object, faces it and presses Z,
 * and records the Game5 flag in PlayerControl.GameProgress. Update ignores the key while a
 * dialogue, menu or puzzle is open. PlayerIsTalkable checks both position and facing.
 */
using UnityEngine;

public class DrGreyManager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;
    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        // Fetched from the Canvas, replacing any value set in the inspector.
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.Z))
        {
            // Set before PlayDialogue, which also sets it; this keeps the check above from passing
            // again until the dialogue ends.
            playerControl.inDialogue = true;
            dialogueControl.PlayDialogue("drgrey1");
            // Add throws ArgumentException once Game5 exists, so talking again only replays the
            // dialogue.
            try
            {
                playerControl.GameProgress.Add("Game5",true);
            }
            catch(System.ArgumentException) {}
        }
    }

    /// <summary>
    /// True for the four positions one unit away and the four half a unit away, each only when the
    /// player faces this object. Vector3 == allows differences of about 1e-5. For example, with the
    /// object at (0,0,0), a player at (1,0,0) facing LEFT gives true.
    /// </summary>
    private bool PlayerIsTalkable ()
    {
        if(player.transform.position == (this.transform.position + Vector3.up) && playerControl.direction == playerControl.DOWN)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.right) && playerControl.direction == playerControl.LEFT)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.down) && playerControl.direction == playerControl.UP)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.left) && playerControl.direction == playerControl.RIGHT)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.up*.5f) && playerControl.direction == playerControl.DOWN)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.right*.5f) && playerControl.direction == playerControl.LEFT)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.down*.5f) && playerControl.direction == playerControl.UP)
        {
            return true;
        }
        if(player.transform.position == (this.transform.position + Vector3.left*.5f) && playerControl.direction == playerControl.RIGHT)
        {
            return true;
        }
        return false;
    }
     
}
