/*
 * Moves the player to the Kitchen scene when they stand beside this door, face it and press the
 * down arrow, as long as no puzzle, dialogue or menu is open. Start caches the player's
 * PlayerControl, and Update and PlayerIsTalkable then read it every frame. Before the load, Update
 * writes the score, distance travelled, start time and both progress dictionaries to DataHandler's
 * static fields, along with a fixed position for the new scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor10Manager : MonoBehaviour
{

	public GameObject player;
	public Transform movePoint;
	/// <summary>
	/// Static, so every DummyDoor10Manager shares one reference, and each instance's Start
	/// overwrites it.
	/// </summary>
	public static PlayerControl playerControl;


	void Start()
	{
		playerControl = player.GetComponent<PlayerControl>();
	}

	// Update is called once per frame
	void Update()
	{
		// The checks short-circuit left to right, so the position test in PlayerIsTalkable runs on
		// every frame with no puzzle, dialogue or menu open, even when no key is pressed.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(0.5f, -4f, 0f);
			SceneManager.LoadScene("Kitchen");
		}
	}

	private bool PlayerIsTalkable()
	{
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
