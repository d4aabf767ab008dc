using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//Automatically switches to the Entrance Hall once this scene activates
public class SceneSwitcher : MonoBehaviour
{
    private void OnEnable()
    {
        SceneManager.LoadScene("EntranceHall");
    }
}

/// <summary>
/// Static fields outlive scene loads, so progress kept here carries over between scenes.
/// </summary>
public static class DataHandler
{
    //Progress
    public static Dictionary<string, bool> GameProgress;
    public static Dictionary<string, bool> PuzzleProgress;
    /// <summary>
    /// Starts at -1 instead of 0, so a score that was never set can be told apart from a real one.
    /// </summary>
    public static int score = -1;
    public static int distanceTravelled;
    public static string startTime;
    public static Vector3 position;
}
