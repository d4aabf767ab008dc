/*
 * Starts puzzle "3" through the inspector-assigned PuzzleControl when the player is beside this
 * object, facing it and pressing z, with no puzzle, dialogue or menu open. Start caches the
 * player's PlayerControl in a static field, and Update and PlayerIsTalkable read it each frame.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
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
			// The string id chooses the puzzle, so changing it changes which puzzle this object
			// opens.
			puzzleControl.PlayPuzzle("3");
		}
	}


	private bool PlayerIsTalkable()
	{
		// An exact match on one of eight offset and facing pairs is needed. The one-unit and
		// half-unit gaps on every side both count.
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
