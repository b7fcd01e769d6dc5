using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game through the Player's host, as a player would, and reads what the player sees:
/// the printed screen and lines, and the saved preferences (in a file of the test's own).
/// </summary>
public sealed class Game : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + Guid.NewGuid() + ".txt");
    public readonly Host Host;

    public Game()
    {
        PlayerPrefs.FilePath = prefs;
        Console.SetOut(output);
        Host = new Host(output);
    }

    /// <summary>
    /// Loads the level after saving the given preferences: pairs of key and int or float value.
    /// </summary>
    public Game Level(int level, params object[] prefs)
    {
        for (int i = 0; i < prefs.Length; i += 2)
            if (prefs[i + 1] is float value) PlayerPrefs.SetFloat((string)prefs[i], value);
            else PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Host.LoadLevel(level);
        return this;
    }

    /// <summary>
    /// Runs the commands as the Player's stdin would and returns all that was printed since the
    /// last run.
    /// </summary>
    public string Run(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        Assert.DoesNotContain("error in", printed);
        return printed;
    }

    /// <summary>
    /// The line of the last printed screen that shows the object, or null when it isn't shown.
    /// </summary>
    public static string Shown(string printed, string name)
    {
        string screen = printed.Substring(printed.LastIndexOf("--- screen"));
        return screen.Split('\n').FirstOrDefault(line => line.StartsWith(name + " "));
    }

    public static T Script<T>() where T : Component
    {
        return (T)GameObject.Scene.Select(found => found.GetComponent(typeof(T))).First(found => found != null);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }
}
