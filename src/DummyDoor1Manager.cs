/*
 * Sends the player to the EntranceHall scene when they are next to this door, facing it, and press
 * the down arrow while no puzzle, dialogue or menu is active. Start caches the player's
 * PlayerControl in a static field that the per-frame checks read. The transition writes the
 * player's score, distance, start time and GameProgress and PuzzleProgress to DataHandler's
 * statics, sets a fixed position, and only then calls SceneManager.LoadScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor1Manager : MonoBehaviour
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
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(-0.5f, 6f, 0f);
			SceneManager.LoadScene("EntranceHall");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Eight checks: the player one unit away on any side and facing the door, or half a unit
		// above, right or left, or 1.5 units below. Example: with the door at (2, 3, 0), a player
		// at (2, 1.5, 0) facing UP matches the down * 1.5 case.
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
