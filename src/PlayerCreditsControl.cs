/*
 * Gives tile-by-tile player movement with no save loading and no menu key. Start only detaches
 * movePoint. Update glides the body toward it and, once within 0.05 units, reads the arrow axes,
 * raycasts for walls on colliderMask and steps one tile. This class never sets the four blocking
 * flags, so movement runs unless another component sets one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerCreditsControl : MonoBehaviour
{
    public float speed = 5f;
    public Transform movePoint;
    public LayerMask colliderMask;
    public Animator animator;
    public int direction;
    public int RIGHT = 1;
    public int DOWN = 2;
    public int LEFT = 3;
    /// <summary>
    /// UP has no initializer, so it is 0 unless set in the inspector; direction also starts at 0,
    /// which matches UP.
    /// </summary>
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
    public bool justTeleported;

    // Start is called before the first frame update
    void Start()
    {
        // Detached so it stays on the target tile instead of moving with its parent.
        movePoint.parent = null;
    }

    // Update is called once per frame
    void Update()
    {

        if(!inDialogue && !inPuzzle && !inMenu && !inCutscene)
        {
            // At speed 5 and 60 frames per second this covers about 0.083 units per frame, so a
            // tile takes around 12 frames.
            transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);

            // Held keys are ignored until the body is within 0.05 units of the target. Horizontal
            // input is checked first, and left before right.
            if(Vector3.Distance(transform.position, movePoint.position) <= 0.05)
            {
                //Left

                if(Input.GetAxisRaw("Horizontal") == -1)
                {
                    direction = LEFT;
                    // The ray runs from half a unit below the target tile, one unit toward the
                    // next tile. A collider there blocks the step, but the facing direction still
                    // changes.
                    if(Physics2D.Raycast(movePoint.position - new Vector3(0, .5f, 0), Vector3.left, 1f, colliderMask).collider == null)
                    {
                        movePoint.position += new Vector3(-1, 0, 0);
                        distanceTravelled++;
                        animator.Play("Detective_Walk_Left");

                        transform.position = Vector3.MoveTowards(transform.position, movePoint.position, speed * Time.deltaTime);
                        // Cleared on every step; nothing in this class sets it.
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
                    // No input, so the idle animation for the last facing direction is replayed.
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
