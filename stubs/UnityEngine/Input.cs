// Stand-in for the Unity engine (UnityEngine), which can't be had here: input as the host feeds it,
// with only the members that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's numbers, since the scripts also count keys by number; any other number is still a key.
    /// </summary>
    public enum KeyCode
    {
        Return = 13,
        Escape = 27,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        JoystickButton0 = 330,
        JoystickButton1 = 331,
        JoystickButton2 = 332,
        JoystickButton3 = 333,
        Joystick1Button4 = 354,
        Joystick1Button5 = 355,
        Joystick1Button6 = 356,
        Joystick1Button7 = 357,
        Joystick1Button13 = 363,
        Joystick1Button14 = 364,
    }

    /// <summary>
    /// Down and up last one frame. A tap is the mouse, not a key; no key moves an axis.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool mouseHeld, mouseDown, mouseUp;
        static string[] joystickNames = new string[0];

        /// <summary>
        /// In pixels from the bottom-left of the screen.
        /// </summary>
        public static Vector3 mousePosition;

        public static bool anyKeyDown { get { return down.Count > 0; } }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static string[] GetJoystickNames() { return joystickNames; }

        // The host's side: what the player does, and the end of each frame.

        public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }

        public static void ReleaseKey(KeyCode key) { held.Remove(key); up.Add(key); }

        public static void PressMouse() { mouseHeld = true; mouseDown = true; }

        public static void ReleaseMouse() { mouseHeld = false; mouseUp = true; }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        public static void SetJoystickNames(params string[] names) { joystickNames = names; }

        public static void EndFrame()
        {
            down.Clear();
            up.Clear();
            mouseDown = mouseUp = false;
        }

        public static void Reset()
        {
            EndFrame();
            held.Clear();
            axes.Clear();
            mouseHeld = false;
            joystickNames = new string[0];
        }
    }
}
