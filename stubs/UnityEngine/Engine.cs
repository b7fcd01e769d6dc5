// Stand-in for the Unity engine (UnityEngine), which can't be had here: the GUI and its event, screen,
// application, time and saved preferences, with only the members that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Draws nothing: what the last OnGUI pass drew is kept for the host to show.
    /// </summary>
    public static class GUI
    {
        public static readonly List<string> Drawn = new List<string>();

        public static void Label(Rect position, string text) { Drawn.Add(Describe("Label", position) + " " + text); }

        public static void Box(Rect position, string text) { Drawn.Add(Describe("Box", position) + " " + text); }

        public static void DrawTexture(Rect position, Texture image) { Drawn.Add(Describe("DrawTexture", position) + " " + image.name); }

        static string Describe(string what, Rect position)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} ({1}, {2}, {3}, {4})", what, position.x, position.y, position.width, position.height);
        }
    }

    /// <summary>
    /// The GUI event that OnGUI is called for: the host sets the layout, then the repaint pass.
    /// </summary>
    public class Event
    {
        public static Event current = new Event();
        public EventType type;
    }

    public enum EventType { Layout, Repaint }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    /// <summary>
    /// A level or the quit is asked of the host, which carries it out after the frame.
    /// </summary>
    public static class Application
    {
        public static int LevelAsked = -1;
        public static bool QuitAsked;

        public static void LoadLevel(int index)
        {
            Console.WriteLine("level " + index + " asked for");
            LevelAsked = index;
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            QuitAsked = true;
        }

        public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
    }

    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Kept in a plain text file, one key=value a line, so that the values outlive the run.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string FilePath = "PlayerPrefs.txt";

        public static bool HasKey(string key) { return Read().ContainsKey(key); }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(Get(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static float GetFloat(string key)
        {
            float value;
            float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

        public static void SetString(string key, string value) { Set(key, value); }

        static string Get(string key)
        {
            string value;
            Read().TryGetValue(key, out value);
            return value;
        }

        static void Set(string key, string value)
        {
            Dictionary<string, string> all = Read();
            all[key] = value;
            File.WriteAllLines(FilePath, all.Select(pair => pair.Key + "=" + pair.Value));
        }

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> all = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                    if (line.Contains('='))
                        all[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return all;
        }
    }
}
