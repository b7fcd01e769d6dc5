// Stand-in for the MOGA gamepad SDK, which can't be had here: the members the scripts call. The
// gamepad's buttons are joystick key codes and its sticks the axes "P1 Horizontal" and "P1 Vertical",
// so its input is the engine's Input.
using System;
using UnityEngine;

public class Moga_ControllerManager : MonoBehaviour
{
    /// <summary>
    /// The host's side: a MOGA Pro controller is attached; none is until then.
    /// </summary>
    public static bool Attached;

    public bool isControllerConnected() { return Attached; }

    public bool isControllerMogaPro() { return Attached; }
}

public class Moga_Input : MonoBehaviour
{
    public static bool GetKey(KeyCode key) { return Input.GetKey(key); }

    public static bool GetKeyUp(KeyCode key) { return Input.GetKeyUp(key); }

    public static float GetAxis(string axisName) { return Input.GetAxis(axisName); }

    public static void RegisterMogaController() { Console.WriteLine("moga: controller registered"); }
}
