/*
 * Loads the Study scene when the player is next to this door, faces it and presses the down arrow,
 * with no puzzle, dialogue or menu open. Start reads the player's PlayerControl into a static
 * field that Update and PlayerIsTalkable share. The transition first copies the player's score,
 * distance, start time and progress dictionaries into DataHandler, then sets the fixed position
 * (5.5, -3, 0).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor3Manager : MonoBehaviour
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
		// GetKeyDown is true only on the frame the key goes down, so holding the arrow triggers at
		// most one load.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(5.5f, -3f, 0f);
			SceneManager.LoadScene("Study");
		}
	}

	private bool PlayerIsTalkable()
	{
		// The offsets are measured from the door, so moving this object in the scene moves every
		// accepted standing spot with it.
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
