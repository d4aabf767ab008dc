/*
 * Quits the running player; Unity ignores Application.Quit inside the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitCredits : MonoBehaviour
{
    public void QuitCreditsAndCloseApplication(){
        Application.Quit();
    }
}
