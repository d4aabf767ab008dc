/*
 * Sends the player to the Kitchen scene once GameProgress has a Game6 entry and PuzzleProgress has
 * a Puzzle5 entry. The player must also be beside this door, facing it, press the down arrow, and
 * have no puzzle, dialogue or menu open. Start caches the player's PlayerControl statically.
 * Update writes the score, distance, start time, both progress dictionaries and a fixed position
 * to DataHandler before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor6Manager : MonoBehaviour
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
		// Key presence is all that is checked: a stored false for Game6 or Puzzle5 still lets the
		// player through. Each out value is discarded.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && playerControl.GameProgress.TryGetValue("Game6", out _) && playerControl.PuzzleProgress.TryGetValue("Puzzle5", out _) && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			// DummyDoor10Manager also loads Kitchen but stores (0.5, -4, 0), so the two doors
			// differ in the position they store.
			DataHandler.position = new Vector3(-5.5f, -4f, 0f);
			SceneManager.LoadScene("Kitchen");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Above, right and left accept both a one-unit and a half-unit gap, but below accepts one
		// and 1.5 units, so the accepted spots are not symmetric.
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
