/*
 * Handles a door that the player uses by facing it and pressing Up. Depending on progress flags in
 * PlayerControl, the door either starts a cutscene timeline or saves state and loads the Study
 * scene. While the cutscene runs, Update restarts the timeline whenever a dialogue has paused it.
 * TriggerMrsBlack1Dialogue plays a dialogue and sets the speed to 0, and once DialogueControl
 * clears inDialogue, the next Update sets the speed back to 1. TakePlayerOutOfCutscene records
 * Game3 and ends the cutscene, after which the door loads the Study scene.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;

public class Door1Manager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;
    public PuzzleControl puzzleControl;
    public GameObject timelineManager;
    public PlayableDirector director;
    public Animator animator;
    /// <summary>
    /// Freezes the animator in Awake, before any Start runs; nothing in this script sets its speed
    /// again.
    /// </summary>
    private void Awake()
    {
        animator.speed = 0;
    }
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
    }

    // Update is called once per frame
    void Update()
    {
        // This door uses Up, not Z, and responds only while no puzzle, dialogue or menu is open.
        if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Between Puzzle2 and Game3, entering starts the cutscene. Before Puzzle2 the door
            // does nothing. The flags count as set when the key is present, whatever the stored
            // value.
            if(playerControl.PuzzleProgress.TryGetValue("Puzzle2",out _) && !playerControl.GameProgress.TryGetValue("Game3",out _))
            {
                playerControl.inCutscene = true;
                timelineManager.SetActive(true);            
            }
            else if(playerControl.GameProgress.TryGetValue("Game3",out _))
            {
                // Player state is handed over through static DataHandler fields, which outlive
                // LoadScene, together with the position (-5.5, -3, 0) stored for the next scene.
                DataHandler.score = playerControl.score;
                DataHandler.distanceTravelled = playerControl.distanceTravelled;
                DataHandler.startTime = playerControl.startTime;
                DataHandler.GameProgress = playerControl.GameProgress;
                DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
                DataHandler.position = new Vector3(-5.5f,-3,0);
                SceneManager.LoadScene("Study");
            }
        }
        // Runs every frame during the cutscene, with or without key input.
        // TriggerMrsBlack1Dialogue sets the speed to 0 and the dialogue raises inDialogue. After
        // the last Z press inDialogue is false, the speed of 0 is below 0.1, and the timeline
        // resumes at 1.
        if(!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && playerControl.inCutscene)
        {
            if(director.playableGraph.GetRootPlayable(0).GetSpeed() < .1)
            {
                director.playableGraph.GetRootPlayable(0).SetSpeed(1);
            }
        }
    }

    /// <summary>
    /// Add throws ArgumentException when Game3 is already recorded, and catching it makes repeat
    /// calls harmless. Clearing inCutscene stops the resume check in Update.
    /// </summary>
    public void TakePlayerOutOfCutscene()
    {
        try
        {
            playerControl.GameProgress.Add("Game3",true);
        }
        catch(System.ArgumentException) {}
        playerControl.inCutscene = false;
    }
    /// <summary>
    /// Pauses the timeline at speed 0 while the dialogue plays; Update restarts it once inDialogue
    /// is false again.
    /// </summary>
    public void TriggerMrsBlack1Dialogue()
    {
        dialogueControl.PlayDialogue("mrsblack1");
        director.playableGraph.GetRootPlayable(0).SetSpeed(0);
    }


    /// <summary>
    /// True when the player is next to the door and facing it, either one unit away or half a unit
    /// away; below the door, the near spot is 1.5 units away. Vector3 == allows differences of
    /// about 1e-5. For example, with the door at (0,0,0), a player at (0,-1.5,0) facing UP gives
    /// true.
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
        if(player.transform.position == (this.transform.position + Vector3.down*1.5f) && playerControl.direction == playerControl.UP)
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
