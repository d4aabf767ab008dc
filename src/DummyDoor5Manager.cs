/*
 * Takes the player to the Library scene when they stand beside this door, face it and press the
 * down arrow, with no puzzle, dialogue or menu in progress. Start looks up the player's
 * PlayerControl and keeps it in a static field for the frame checks. Before the load, the score,
 * distance travelled, start time and progress dictionaries are written to DataHandler together
 * with a fixed position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor5Manager : MonoBehaviour
{

	public GameObject player;
	public Transform movePoint;
	public static PlayerControl playerControl;

	void Start()
	{
		playerControl = player.GetComponent<PlayerControl>();
	}

	// Update is called once per frame
	void Update()
	{
		// Unlike DummyDoor2Manager, which also leads to Library, this door has no progress
		// requirement.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(-2.5f, -4f, 0f);
			SceneManager.LoadScene("Library");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Example: with the door at (0, 0, 0), a player at (-1, 0, 0) facing RIGHT matches the
		// left-side case. The same player facing UP matches nothing, so the door stays shut.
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
		else if (player.transform.position == transform.position + Vector3.down * 1.5f && playerControl.direction == playerControl.UP)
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
