/*
 * Loads the Library scene from this door, but only after GameProgress holds a Game4 entry. The
 * player must also be beside the door and facing it, press the down arrow, and have no puzzle,
 * dialogue or menu open. Start stores the player's PlayerControl in a static field. Update then
 * hands the score, distance, start time and both progress dictionaries, plus a fixed position, to
 * DataHandler before the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyDoor2Manager : MonoBehaviour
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
		// TryGetValue only tests that the "Game4" key exists. A stored false still passes, and the
		// looked-up value is discarded.
		if (!playerControl.inPuzzle && !playerControl.inDialogue && !playerControl.inMenu && playerControl.GameProgress.TryGetValue("Game4", out _) && PlayerIsTalkable() && Input.GetKeyDown(KeyCode.DownArrow))
		{
			DataHandler.score = playerControl.score;
			DataHandler.distanceTravelled = playerControl.distanceTravelled;
			DataHandler.startTime = playerControl.startTime;
			DataHandler.GameProgress = playerControl.GameProgress;
			DataHandler.PuzzleProgress = playerControl.PuzzleProgress;
			// DummyDoor5Manager also loads Library but stores (-2.5, -4, 0), so the two doors
			// differ in the position handed over.
			DataHandler.position = new Vector3(-7.5f, -4f, 0f);
			SceneManager.LoadScene("Library");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Unity's Vector3 == allows only a tiny float difference, so the player must sit exactly
		// on one of these offsets. A player partway through a move between tiles matches none of
		// them.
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
