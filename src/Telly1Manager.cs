/*
 * Starts the telly1 dialogue when the player, next to this object and facing it, presses z outside
 * dialogue, menus and puzzles. It sets inDialogue, which halts PlayerControl's movement, and
 * records Game6 as true in GameProgress.
 */
using System;
using UnityEngine;

public class Telly1Manager : MonoBehaviour
{
    public GameObject player;
    public Transform movePoint;
    public Canvas dialogueManager;

    /// <summary>
    /// Static, so every instance of this class shares it, and each Start reassigns it.
    /// </summary>
    public static PlayerControl playerControl;
    public DialogueControl dialogueControl;
    // Start is called before the first frame update
    void Start()
    {
        playerControl = player.GetComponent<PlayerControl>();
        dialogueControl = dialogueManager.GetComponent<DialogueControl>();
    }

    // Update is called once per frame
    void Update()
    {
        if(!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle && PlayerIsTalkable() && Input.GetKeyDown("z")){
            playerControl.inDialogue = true;
            dialogueControl.PlayDialogue("telly1");
            try{
                // On a later talk, Add throws ArgumentException for the existing key; it is
                // ignored, so the flag stays true.
                playerControl.GameProgress.Add("Game6",true);
            }catch(ArgumentException){

            }
        }
    }

    private bool PlayerIsTalkable(){
        // True when the player is one or half a unit away on any side and faces this object. For
        // example, with the object at (4, 4), a player at (4, 5) facing DOWN matches, but facing
        // LEFT does not.
        if((player.transform.position == transform.position + new Vector3(0,1, 0) && playerControl.direction == playerControl.DOWN) || 
            (player.transform.position == transform.position + new Vector3(1, 0, 0) && playerControl.direction == playerControl.LEFT)|| 
            (player.transform.position == transform.position + new Vector3(0, -1, 0) && playerControl.direction == playerControl.UP)||
            (player.transform.position == transform.position + new Vector3(-1, 0, 0) && playerControl.direction == playerControl.RIGHT)||
            (player.transform.position == transform.position + new Vector3(0,0.5f, 0) && playerControl.direction == playerControl.DOWN) || 
            (player.transform.position == transform.position + new Vector3(0.5f, 0, 0) && playerControl.direction == playerControl.LEFT)|| 
            (player.transform.position == transform.position + new Vector3(0, -0.5f, 0) && playerControl.direction == playerControl.UP)||
            (player.transform.position == transform.position + new Vector3(-0.5f, 0, 0) && playerControl.direction == playerControl.RIGHT)){
            return true;
        }
        return false;
    }
}
