/*
 * Moves the player one tile at a time. A detached movePoint marks the target tile, the body glides
 * toward it each frame, and input is read only once the body is close to it. A step happens only
 * if a raycast finds nothing on colliderMask. Start restores the state either from PlayerPrefs or
 * from DataHandler's static fields. While inDialogue, inPuzzle, inMenu or inCutscene is true,
 * other components have control and nothing here runs.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerControl : MonoBehaviour
{
    public float speed = 5f;
    public Transform movePoint;
    public LayerMask colliderMask;
    public Animator animator;
    public int direction;
    /// <summary>
    /// Codes compared against direction. These are public fields, so the inspector can override
    /// them; UP has no initializer and is 0 unless set there.
    /// </summary>
    public int RIGHT = 1;
    public int DOWN = 2;
    public int LEFT = 3;
    public int UP;
    public bool inDialogue;
    public bool inPuzzle;
    public bool inMenu;
    public bool inCutscene;
    public bool initialStart = true;
    public int score;
    public int distanceTravelled;
    public string startTime;
    public Dictionary<string, bool> GameProgress= new Dictionary<string, bool>();
    public Dictionary<string, bool> PuzzleProgress= new Dictionary<string, bool>();
    public Canvas MenuManager;
    /// <summary>
    /// Set by the teleportal managers and cleared here on the next successful step, so a portal
    /// does not fire again until the player has moved.
    /// </summary>
    public bool justTeleported;

    // Start is called before the first frame update
    void Start()
    {
        // A DataHandler score of -1 means load from PlayerPrefs; any other value means DataHandler
        // already holds the state, which is copied.
        if(DataHandler.score==-1){
            // The position, score, start date and distance are restored only when all five keys
            // exist.
            if(PlayerPrefs.HasKey("PlayerPosX")&&PlayerPrefs.HasKey("PlayerPosY")&&PlayerPrefs.HasKey("PlayerScore")&&PlayerPrefs.HasKey("StartTime")&&PlayerPrefs.HasKey("DistanceTravelled")){
                gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("PlayerPosX"),PlayerPrefs.GetFloat("PlayerPosY"),0.0f);
                score = PlayerPrefs.GetInt("PlayerScore");
                startTime = PlayerPrefs.GetString("StartTime");
                distanceTravelled = PlayerPrefs.GetInt("DistanceTravelled");
            }
            // Detached so it stays on the target tile instead of following its parent.
            movePoint.parent = null;
            if(!PlayerPrefs.HasKey("StartTime")){
                startTime = DateTime.Now.ToString("dd/MM/yyyy");
            }
            // Reads Game1 to Game11 here and Puzzle1 to Puzzle7 below. Flags are saved as ints,
            // and any nonzero int becomes true; missing keys are left out rather than stored as
            // false.
            for(int i = 1;i<12;i++){
                string key = String.Format("Game{0}",i);
                if(PlayerPrefs.HasKey(key)){
                    GameProgress.Add(key,Convert.ToBoolean(PlayerPrefs.GetInt(key)));
                }
            }
            for(int i = 1;i<8;i++){
                string key = String.Format("Puzzle{0}",i);
                if(PlayerPrefs.HasKey(key)){
                    PuzzleProgress.Add(key,Convert.ToBoolean(PlayerPrefs.GetInt(key)));
                }
            }
        }else if(DataHandler.score!=-1){
            score = DataHandler.score;
            distanceTravelled = DataHandler.distanceTravelled;
            startTime = DataHandler.startTime;
            gameObject.transform.position = DataHandler.position;
            // Snapped to the restored position first, so the first glide does not pull the player
            // elsewhere.
            movePoint.transform.position = gameObject.transform.position;
            movePoint.parent = null;
            GameProgress = DataHandler.GameProgress;
            PuzzleProgress = DataHandler.PuzzleProgress;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
        if(!inDialogue && !inPuzzle && !inMenu && !inCutscene)
        {
            // Setting inMenu stops movement from the next frame; the rest of this frame still
            // runs.
            if(Input.GetKeyDown("c")){
                inMenu=true;
                MenuManager.gameObject.SetActive(true);
            }
            // Example: at speed 5 and 60 frames per second the body moves about 0.083 units per
            // frame, so one tile takes about 12 frames.
            transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);

            // The else-if order makes horizontal input win over vertical, and left win over right.
            if(Vector3.Distance(transform.position, movePoint.position) <= 0.05)
            {
                //Left

                if(Input.GetAxisRaw("Horizontal") == -1)
                {
                    direction = LEFT;
                    // The ray starts half a unit below movePoint and reaches one unit toward the
                    // next tile. A hit leaves movePoint in place, so only the facing direction
                    // changes.
                    if(Physics2D.Raycast(movePoint.position - new Vector3(0, .5f, 0), Vector3.left, 1f, colliderMask).collider == null)
                    {
                        movePoint.position += new Vector3(-1, 0, 0);
                        distanceTravelled++;
                        animator.Play("Detective_Walk_Left");

                        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);
                        justTeleported = false;
                    }
                }

                //Right
                else if(Input.GetAxisRaw("Horizontal") == 1)
                {
                    direction = RIGHT;
                    if(Physics2D.Raycast(movePoint.position - new Vector3(0, .5f, 0), Vector3.right, 1f, colliderMask).collider == null)
                    {
                        movePoint.position += new Vector3(1, 0, 0);
                        distanceTravelled++;
                        animator.Play("Detective_Walk_Right");

                        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);
                        justTeleported = false;
                    }
                }

                //Up
                else if(Input.GetAxisRaw("Vertical") == 1)
                {
                    direction = UP;
                    if(Physics2D.Raycast(movePoint.position - new Vector3(0, .5f, 0), Vector3.up, 1f, colliderMask).collider == null)
                    {
                        movePoint.position += new Vector3(0, 1, 0);
                        distanceTravelled++;
                        animator.Play("Detective_Walk_Up");

                        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);
                        justTeleported = false;
                    }
                }

                //Down
                else if(Input.GetAxisRaw("Vertical") == -1)
                {
                    direction = DOWN;
                    if(Physics2D.Raycast(movePoint.position - new Vector3(0, .5f, 0), Vector3.down, 1f, colliderMask).collider == null)
                    {
                        movePoint.position += new Vector3(0, -1, 0);
                        distanceTravelled++;
                        animator.Play("Detective_Walk_Down");
                        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);
                        justTeleported = false;
                    }
                }
                else
                {
                    // With no axis input, the idle animation for the last facing direction is
                    // replayed every frame.
                    if (direction == LEFT){
                        animator.Play("Detective_Idle_Left");
                    }
                    else if (direction == RIGHT){
                        animator.Play("Detective_Idle_Right");
                    }
                    else if (direction == UP){
                        animator.Play("Detective_Idle_Up");
                    }
                    else if (direction == DOWN){
                        animator.Play("Detective_Idle_Down");
                    }
                }
                
            }
        }
    }
}
