/*
 * Starts one of three closing-cinematic dialogues and freezes the PlayableDirector's timeline by
 * setting its root playable speed to zero, or loads the Credits scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;

public class MrBlack2Manager : MonoBehaviour
{
    public PlayableDirector director;

    public DialogueCutsceneControl dialogueControl; //DialogueControl script to access data

    public void TriggerClosingCinematicDialogue1() {
        dialogueControl.PlayDialogue("cc1");
        // Speed 0 halts timeline playback while the dialogue runs; this class never sets it back.
        director.playableGraph.GetRootPlayable(0).SetSpeed(0);
    }

    public void TriggerClosingCinematicDialogue2() {
        dialogueControl.PlayDialogue("cc2");
        director.playableGraph.GetRootPlayable(0).SetSpeed(0);
    }

    public void TriggerClosingCinematicDialogue3() {
        dialogueControl.PlayDialogue("cc3");
        director.playableGraph.GetRootPlayable(0).SetSpeed(0);
    }

    public void PlayCredits() {
        SceneManager.LoadScene("Credits");
    }
}
