/*
 * Plays the "instrument1" dialogue when the player stands next to this object, faces it and
 * presses z, with no dialogue, menu or puzzle active. Start caches the player's PlayerControl in a
 * static field. It also fetches DialogueControl from the dialogueManager canvas, replacing any
 * inspector value for dialogueControl.
 */
using UnityEngine;

public class InstrumentManager : MonoBehaviour
{

	public GameObject player;
	public Transform movePoint;
	public Canvas dialogueManager;
	public static PlayerControl playerControl;
	public DialogueControl dialogueControl;


	void Start()
	{
		playerControl = player.GetComponent<PlayerControl>();
		dialogueControl = dialogueManager.GetComponent<DialogueControl>();
	}

	// Update is called once per frame
	void Update()
	{
		if (!playerControl.inDialogue && !playerControl.inMenu && !playerControl.inPuzzle && PlayerIsTalkable() && Input.GetKeyDown("z"))
		{
			// Setting inDialogue before playback means the guard above fails on later frames, so
			// holding or re-pressing z cannot restart the dialogue until something clears the
			// flag.
			playerControl.inDialogue = true;
			dialogueControl.PlayDialogue("instrument1");
		}
	}

	private bool PlayerIsTalkable()
	{
		// Example: with the object at (0, 0, 0), a player at (0.5, 0, 0) facing LEFT matches the
		// half-unit-right case.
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
