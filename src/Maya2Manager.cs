/*
 * Plays the "maya1" dialogue and records Game11 in GameProgress when the player stands beside this
 * character, faces it and presses z, with no dialogue, menu or puzzle open. Start caches
 * PlayerControl statically and fetches DialogueControl from the dialogueManager canvas. The
 * recorded key is one of those DummyDoor8Manager requires before it opens the Attic.
 */
using UnityEngine;

public class Maya2Manager : MonoBehaviour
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
			// Set before playback so the guard fails on following frames and the dialogue is not
			// restarted.
			playerControl.inDialogue = true;
			dialogueControl.PlayDialogue("maya1");
			// Dictionary.Add throws ArgumentException when the key already exists. Catching it
			// lets the player talk again after the first time, and the stored true stays
			// unchanged.
			try
			{
				playerControl.GameProgress.Add("Game11", true);
			}
			catch (System.ArgumentException)
			{
				//do nothing
			}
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
