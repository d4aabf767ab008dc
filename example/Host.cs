using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity's part of a run: starts on the title screen, turns each input line into key presses and
/// frames, and prints what the screen shows.
/// </summary>
public static class Host
{
    const int FramesPerLine = 120;
    static bool sceneLoaded;

    /// <summary>
    /// An empty world, prefs kept in prefsFile, and the title screen after its first 2 s.
    /// </summary>
    public static void Start(string prefsFile)
    {
        Application.Reset();
        PlayerPrefs.filePath = prefsFile;
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded -= Loaded;
        SceneManager.sceneLoaded += Scenes.Build;
        SceneManager.sceneLoaded += Loaded;
        SceneManager.LoadScene("TitleScreen");
        RunFrames();
    }

    /// <summary>
    /// One input line: "KEY [COUNT]" presses a key COUNT times, "type TEXT" types into the focused
    /// field, an empty line presses nothing; each is followed by 2 s of frames.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "type")
        {
            Input.Type(words.Length > 1 ? words[1] : "");
            RunFrames();
            return;
        }
        int count = words.Length > 1 && int.TryParse(words[1], out int times) ? times : 1;
        for (int i = 0; i < count; i++)
        {
            if (words[0] != "")
            {
                Input.PressKey(words[0]);
            }
            RunFrames();
        }
    }

    static void RunFrames()
    {
        for (int i = 0; i < FramesPerLine && !Application.quitRequested; i++)
        {
            Application.RunFrame();
        }
    }

    static void Loaded(Scene scene, LoadSceneMode mode)
    {
        sceneLoaded = true;
    }

    /// <summary>
    /// The scene, the player, the music and every visible text and image; after a load, the room's
    /// objects too.
    /// </summary>
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + "\n");
        if (sceneLoaded && Scenes.rooms.TryGetValue(SceneManager.GetActiveScene().name, out var room))
        {
            screen.Append("objects: " + string.Join(", ", room.objects.Where(o => o.Contains(' ')).Select(o => o.Split(' ')).Select(o => o[0] + " (" + o[1] + ", " + o[2] + ")")) + "\n");
        }
        sceneLoaded = false;
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            screen.Append("player: " + Format(player.transform.position) + " " + player.GetComponent<Animator>().state + "\n");
        }
        if (GameObject.Find("Music")?.GetComponent<AudioSource>().isPlaying == true)
        {
            screen.Append("music playing\n");
        }
        foreach (GameObject gameObject in Scenes.created.Select(c => c.gameObject).Where(g => g.activeInHierarchy))
        {
            Text text = gameObject.GetComponent<Text>();
            if (text != null && text.enabled && text.color.a > 0 && text.text != "")
            {
                Color c = text.color;
                screen.Append(gameObject.name + ": " + text.text + (c.r == 1 && c.g == 1 && c.b == 1 ? "" : " (colour " + c.r + ", " + c.g + ", " + c.b + ")") + "\n");
            }
            Image image = gameObject.GetComponent<Image>();
            if (image != null && image.enabled && image.color.a > 0)
            {
                screen.Append(gameObject.name + ": [" + (image.sprite?.name ?? "blank") + "]\n");
            }
        }
        return screen.ToString();
    }

    static string Format(Vector3 position) => string.Format(CultureInfo.InvariantCulture, "({0}, {1})", Math.Round(position.x, 2), Math.Round(position.y, 2));
}
