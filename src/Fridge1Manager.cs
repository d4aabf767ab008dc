/*
 * Starts puzzle "6" through the assigned PuzzleControl when the player stands beside this object,
 * faces it and presses z, with no puzzle, dialogue or menu open. Start caches the player's
 * PlayerControl in a static field that Update and PlayerIsTalkable read. The component has no
 * progress requirement and does not set inPuzzle itself.
 */
using UnityEngine;

public class Fridge1Manager : MonoBehaviour
{

	public GameObject player;
	public Transform movePoint;
	public Canvas dialogueManager;
	public static PlayerControl playerControl;
	public DialogueControl dialogueControl;
	public PuzzleControl puzzleControl;


	void Start()
	{
		playerControl = player.GetComponent<PlayerControl>();
	}

	// Update is called once per frame
	void Update()
	{
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown("z"))
		{
			// puzzleControl is not looked up in Start, so it must be assigned in the inspector.
			puzzleControl.PlayPuzzle("6");
		}
	}


	private bool PlayerIsTalkable()
	{
		// Unlike the door scripts, the below case here accepts a half-unit gap instead of 1.5
		// units. Example: with the object at (1, 1, 0), a player at (1, 0.5, 0) facing UP is
		// accepted.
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
