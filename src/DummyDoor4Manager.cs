/*
 * Loads the LivingRoom scene once PuzzleProgress holds Puzzle4 and GameProgress holds Game5. The
 * player must also be adjacent to and facing this door, press the down arrow, and have no puzzle,
 * dialogue or menu open. Start caches the player's PlayerControl in a static field. On success,
 * Update copies the score, distance, start time and both dictionaries into DataHandler and sets a
 * fixed position before the scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor4Manager : MonoBehaviour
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
		// Each TryGetValue checks only that the key is present, not that its value is true. Both
		// lookups must succeed, and their values are discarded.
		if(!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && playerControl.PuzzleProgress.TryGetValue("Puzzle4", out _) && playerControl.GameProgress.TryGetValue("Game5", out _) && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			// All DataHandler writes come before LoadScene, so they hold this scene's values when
			// the LivingRoom scene starts.
			DataHandler.position = new Vector3(6.5f, -4f, 0f);
			SceneManager.LoadScene("LivingRoom");
		}
	}

	private bool PlayerIsTalkable()
	{
		// The order of the eight tests does not change the result: any one match returns true, and
		// only when none matches is false returned.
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
