using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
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
