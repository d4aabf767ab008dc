/*
 * Starts puzzle "2" when the player is beside this object, facing it and pressing z, provided
 * GameProgress contains a Game2 entry and no puzzle, dialogue or menu is open. Start keeps the
 * player's PlayerControl in a static field for the frame checks. puzzleControl comes from the
 * inspector, because Start fetches only PlayerControl.
 */
using UnityEngine;

public class FruitBowlManager : MonoBehaviour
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
		// Only the presence of the Game2 key is checked, not its value. The looked-up value is
		// discarded.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown("z") && playerControl.GameProgress.TryGetValue("Game2", out _))
		{
			// inPuzzle is not set here, so whether this interaction can be started again on the
			// next frame depends on what PlayPuzzle does.
			puzzleControl.PlayPuzzle("2");
		}
	}


	private bool PlayerIsTalkable()
	{
		// The key and progress tests come after this call in the condition, so the position check
		// runs every frame with no puzzle, dialogue or menu open.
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
