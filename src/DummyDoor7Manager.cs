/*
 * Loads the LivingRoom scene when the player stands next to this door, faces it and presses the
 * down arrow while no puzzle, dialogue or menu is open. Start caches the player's PlayerControl in
 * a static field read by the per-frame checks. The transition stores the score, distance
 * travelled, start time, GameProgress and PuzzleProgress in DataHandler, sets the fixed position
 * (-5.5, -4, 0), then loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor7Manager : MonoBehaviour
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
		// This door has no progress check, unlike DummyDoor4Manager, which also opens LivingRoom
		// but needs Puzzle4 and Game5.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			DataHandler.position = new Vector3(-5.5f, -4f, 0f);
			SceneManager.LoadScene("LivingRoom");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Facing must point toward the door. Standing above it requires DOWN, and standing to its
		// right requires LEFT.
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
