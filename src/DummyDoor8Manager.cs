/*
 * Opens the Attic scene once GameProgress holds Game7 through Game11 and PuzzleProgress holds
 * Puzzle6. The player must also be adjacent to and facing this door and press the down arrow, with
 * no puzzle, dialogue or menu open. Start caches the player's PlayerControl in a static field.
 * When every condition holds, Update copies the score, distance, start time and both progress
 * dictionaries into DataHandler, sets a fixed position and loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor8Manager : MonoBehaviour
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
		// Every lookup must find its key, and the values are not checked. Game11 is added by
		// Maya2Manager when the player talks to that character. The out values are all
		// discarded.
		if(!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && playerControl.GameProgress.TryGetValue("Game7", out _) && playerControl.GameProgress.TryGetValue("Game8", out _) && playerControl.GameProgress.TryGetValue("Game9", out _) && playerControl.GameProgress.TryGetValue("Game10", out _) && playerControl.GameProgress.TryGetValue("Game11", out _) && playerControl.PuzzleProgress.TryGetValue("Puzzle6", out _) && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(-6.5f, -4f, 0f);
			// The fields are written before this call, so they carry this scene's values at load
			// time.
			SceneManager.LoadScene("Attic");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Example: with the door at (4, 2, 0), a player at (4, 2.5, 0) facing DOWN matches the
		// half-unit-above case. At (4, 3, 0) facing DOWN, the one-unit case matches first.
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
