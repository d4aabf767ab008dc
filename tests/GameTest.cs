using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host on the title screen with its own PlayerPrefs file, and leaves the
/// game's statics (DataHandler, the scripts' playerControl) as it found them.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly FieldInfo[] statics = typeof(PlayerControl).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToArray();
    readonly object[] savedStatics = statics.Select(f => f.GetValue(null)).ToArray();
    protected readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    Action restoreResources = () => { };

    protected GameTest()
    {
        Host.Start(prefsFile);
    }

    public void Dispose()
    {
        for (int i = 0; i < statics.Length; i++)
        {
            statics[i].SetValue(null, savedStatics[i]);
        }
        PlayerPrefs.filePath = null;
        File.Delete(prefsFile);
        restoreResources();
    }

    /// <summary>
    /// Ends the Resources text file with a newline, as an editor saves it, until the test ends.
    /// </summary>
    protected void EndWithNewline(string resource)
    {
        string file = Path.Combine(AppContext.BaseDirectory, "Resources", resource + ".txt");
        string text = File.ReadAllText(file);
        restoreResources += () => File.WriteAllText(file, text);
        File.WriteAllText(file, text + "\n");
    }

    protected static PlayerControl Player => GameObject.Find("Player").GetComponent<PlayerControl>();

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Continues from the title menu a game saved in scene at (x, y), with score 30, distance 7 and
    /// the given progress flags.
    /// </summary>
    protected static void ContinueIn(string scene, float x, float y, params string[] flags)
    {
        PlayerPrefs.SetString("PlayerScene", scene);
        PlayerPrefs.SetFloat("PlayerPosX", x);
        PlayerPrefs.SetFloat("PlayerPosY", y);
        PlayerPrefs.SetInt("PlayerScore", 30);
        PlayerPrefs.SetString("StartTime", "01/12/2026");
        PlayerPrefs.SetInt("DistanceTravelled", 7);
        foreach (string flag in flags)
        {
            PlayerPrefs.SetInt(flag, 1);
        }
        Press("return", "z");
    }

    /// <summary>
    /// Puts the player and its move target at (x, y), facing direction.
    /// </summary>
    protected static void Place(float x, float y, int direction)
    {
        Player.transform.position = new Vector3(x, y, 0);
        GameObject.Find("MovePoint").transform.position = new Vector3(x, y, 0);
        Player.direction = direction;
    }

    protected static string Press(params string[] lines)
    {
        foreach (string line in lines)
        {
            Host.Run(line);
        }
        return Host.Screen();
    }
}
