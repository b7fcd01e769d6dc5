// The Player: the host's part that Unity would do for these scripts. It loads a level, runs the
// frames, takes the player's input as commands and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
    /// <summary>
    /// The scripts that no level of this code holds, each hosted on its own.
    /// </summary>
    public static readonly string[] Alone = { "keytest", "sea", "waterfall", "EldaDexRace" };

    readonly TextWriter output;
    readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
    public bool Ended;

    public Host(TextWriter output)
    {
        this.output = output;
        Input.Reset();
        CALBEVIAGameFifo.Reset();
        Moga_ControllerManager.Attached = false;
        Application.LevelAsked = -1;
        Application.QuitAsked = false;
        Time.time = 0;
    }

    /// <summary>
    /// Level 0 is the splash, 1 the menu; 2, the race, is not in this code: the last screen and
    /// the race settings that the menu stored are printed, and the run ends.
    /// </summary>
    public void LoadLevel(int level)
    {
        if (level > 1)
        {
            PrintScreen();
            PrintRace();
            Ended = true;
            return;
        }
        Unload();
        if (level == 0) new GameObject("splash").AddComponent<splash>();
        else MenuLevel.Build();
        output.WriteLine("level " + level + " loaded");
        Awake();
    }

    /// <summary>
    /// One object a script, with a Renderer and its Material for the texture scrollers.
    /// </summary>
    public bool LoadScripts(string[] names)
    {
        if (names.Length == 0 || names.Except(Alone).Any()) return false;
        Unload();
        foreach (string name in names)
        {
            GameObject script = new GameObject(name);
            script.AddComponent(typeof(splash).Assembly.GetType(name));
            if (name == "sea" || name == "waterfall") script.AddComponent<Renderer>().material.name = name;
        }
        output.WriteLine("loaded " + string.Join(" ", names));
        Awake();
        return true;
    }

    void Unload()
    {
        foreach (GameObject gone in GameObject.Scene.ToArray()) UnityEngine.Object.Destroy(gone);
        started.Clear();
    }

    /// <summary>
    /// Awake, then the notice that the app is not paused, which Unity gives each object that starts.
    /// </summary>
    void Awake()
    {
        foreach (MonoBehaviour script in Scripts()) Send(script, "Awake");
        foreach (MonoBehaviour script in Scripts()) Send(script, "OnApplicationPause", false);
    }

    /// <summary>
    /// Start before a script's first Update, then FixedUpdate, Update and OnGUI (for the layout,
    /// then the repaint pass) of every enabled script in the order the objects were made; a level
    /// change or the quit after the frame.
    /// </summary>
    public void Frame()
    {
        foreach (MonoBehaviour script in Scripts())
            if (script.enabled && started.Add(script)) Send(script, "Start");
        SendEnabled("FixedUpdate");
        SendEnabled("Update");
        foreach (EventType pass in new[] { EventType.Layout, EventType.Repaint })
        {
            GUI.Drawn.Clear();
            Event.current.type = pass;
            SendEnabled("OnGUI");
        }
        Input.EndFrame();
        Time.time += 1f / 30;
        AfterFrame();
    }

    void SendEnabled(string message)
    {
        foreach (MonoBehaviour script in Scripts())
            if (script != null && script.enabled) Send(script, message);
    }

    void AfterFrame()
    {
        if (Application.QuitAsked) Quit();
        else if (Application.LevelAsked >= 0)
        {
            int level = Application.LevelAsked;
            Application.LevelAsked = -1;
            LoadLevel(level);
        }
    }

    /// <summary>
    /// The end of the run: OnApplicationQuit to every script.
    /// </summary>
    public void Quit()
    {
        foreach (MonoBehaviour script in Scripts()) Send(script, "OnApplicationQuit");
        Ended = true;
    }

    List<MonoBehaviour> Scripts()
    {
        return GameObject.Scene.SelectMany(found => found.GetComponents(typeof(MonoBehaviour))).Cast<MonoBehaviour>().ToList();
    }

    /// <summary>
    /// As Unity does, a script's error is printed and the frame goes on.
    /// </summary>
    void Send(MonoBehaviour script, string message, params object[] arguments)
    {
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method == null) return;
        try
        {
            method.Invoke(script, arguments);
        }
        catch (TargetInvocationException error)
        {
            output.WriteLine("error in " + script.GetType().Name + "." + message + ": " + error.InnerException);
        }
    }

    /// <summary>
    /// One command a line; each runs the frames it needs, then the screen is printed.
    /// </summary>
    public void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        KeyCode key;
        if ((words[0] == "tap" || words[0] == "drag") && target == null) output.WriteLine("no object " + (words.Length > 1 ? words[1] : ""));
        else if (words[0] == "tap")
        {
            Input.mousePosition = Centre(target);
            Input.PressMouse();
            Frame();
            Input.ReleaseMouse();
            if (!Ended) Frame();
        }
        else if (words[0] == "drag" && words.Length == 3)
        {
            Vector3 at = Centre(target);
            float goal = Number(words[2]) * Screen.width;
            Input.mousePosition = at;
            Input.PressMouse();
            Frame();
            while (!Ended && Math.Abs(goal - at.x) > 0.01f)
            {
                at.x += Math.Sign(goal - at.x) * Math.Min(8f, Math.Abs(goal - at.x));
                Input.mousePosition = at;
                Frame();
            }
            Input.ReleaseMouse();
            if (!Ended) Frame();
        }
        else if ((words[0] == "key" || words[0] == "hold") && words.Length == 2 && Enum.TryParse(words[1], out key))
        {
            // A held key stays down until a key command on it releases it.
            Input.PressKey(key);
            Frame();
            if (words[0] == "key")
            {
                Input.ReleaseKey(key);
                if (!Ended) Frame();
            }
        }
        else if (words[0] == "axis" && words.Length == 3)
        {
            // An axis name may hold a space ("P1 Vertical"): the value is the last word.
            string rest = line.Trim().Substring(5);
            Input.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Number(rest.Substring(rest.LastIndexOf(' ') + 1)));
            Frame();
        }
        else if (words[0] == "device" && words.Length > 1)
        {
            CALBEVIAGameFifo.Queue(line.Trim().Substring(line.Trim().IndexOf(' ') + 1));
            Frame();
            if (!Ended) Frame();
        }
        else if (words[0] == "moga")
        {
            Moga_ControllerManager.Attached = true;
            Input.SetJoystickNames("MOGA Pro");
        }
        else if (words[0] == "wait" && words.Length == 2)
            for (int i = int.Parse(words[1]); i > 0 && !Ended; i--) Frame();
        else if (words[0] == "pause")
        {
            foreach (MonoBehaviour script in Scripts()) Send(script, "OnApplicationPause", true);
            AfterFrame();
        }
        else output.WriteLine("unknown command: " + line.Trim());
        if (!Ended) PrintScreen();
    }

    static Vector3 Centre(GameObject target)
    {
        return new Vector3(target.transform.position.x * Screen.width, target.transform.position.y * Screen.height, 0);
    }

    static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

    static string F(float value) { return value.ToString("0.###", CultureInfo.InvariantCulture); }

    /// <summary>
    /// Each enabled GUITexture and GUIText, what GUI drew in the last frame, each car's turn, the
    /// camera's fov and each material's offsets.
    /// </summary>
    public void PrintScreen()
    {
        output.WriteLine("--- screen");
        foreach (GameObject shown in GameObject.Scene)
        {
            GUITexture look = (GUITexture)shown.GetComponent(typeof(GUITexture));
            GUIText words = (GUIText)shown.GetComponent(typeof(GUIText));
            bool pictured = look != null && look.enabled, written = words != null && words.enabled && words.text != "";
            Transform at = shown.transform;
            if (pictured || written)
                output.WriteLine(shown.name + (pictured ? " [" + (look.texture == null ? "" : look.texture.name) + "]" : "") + (written ? " \"" + words.text + "\"" : "")
                    + " at (" + F(at.position.x) + ", " + F(at.position.y) + ") scale (" + F(at.localScale.x) + ", " + F(at.localScale.y) + ")"
                    + (pictured ? " color (" + F(look.color.r) + ", " + F(look.color.g) + ", " + F(look.color.b) + ", " + F(look.color.a) + ")" : ""));
            if (shown.GetComponent(typeof(Car)) != null) output.WriteLine("car " + shown.name + " turn " + F(at.localEulerAngles.y));
            Camera camera = (Camera)shown.GetComponent(typeof(Camera));
            if (camera != null) output.WriteLine("camera " + shown.name + " fov " + F(camera.fov));
            Renderer renderer = (Renderer)shown.GetComponent(typeof(Renderer));
            if (renderer != null)
                output.WriteLine("material " + renderer.material.name + " offset " + F(renderer.material.mainTextureOffset.y) + " _Detail " + F(renderer.material.GetTextureOffset("_Detail").y));
        }
        foreach (string drawn in GUI.Drawn) output.WriteLine("GUI " + drawn);
    }

    void PrintRace()
    {
        output.WriteLine("race: Game Type " + PlayerPrefs.GetInt("Game Type") + ", Track ID " + PlayerPrefs.GetInt("Track ID")
            + ", Game Laps " + PlayerPrefs.GetInt("Game Laps") + ", Car Count " + PlayerPrefs.GetInt("Car Count"));
        for (int i = 0; i < PlayerPrefs.GetInt("Car Count"); i++)
            output.WriteLine("race: car " + i + ": Car ID " + PlayerPrefs.GetInt("Car ID" + i) + ", Car Speed " + F(PlayerPrefs.GetFloat("Car Speed" + i))
                + ", Car Grid " + PlayerPrefs.GetInt("Car Grid" + i));
        output.WriteLine("race: Attack Time " + F(PlayerPrefs.GetFloat("Attack Time")) + ", Replay " + PlayerPrefs.GetInt("Replay")
            + ", ChallengeLevel " + PlayerPrefs.GetInt("ChallengeLevel") + ", screenshot " + PlayerPrefs.GetInt("screenshot"));
    }
}
