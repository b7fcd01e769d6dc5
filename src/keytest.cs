/*
 * Draws a debug overlay on every GUI pass. It shows each held key code, the last one found,
 * readings from several named input axes, and the names of connected joysticks.
 */
using System;
using UnityEngine;
[Serializable]
public class keytest : MonoBehaviour
{
    public keytest()
    {
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        int key = 0;
        int row = 0;
        int lastKey = 0;
        // Scans key codes 0 to 569 in order, and each held key gets its own box in a column at
        // x=200, one 30-pixel row per key. For example, holding codes 32 and 97 draws boxes at y=0
        // and y=30.
        while (key < 570)
        {
            if (Input.GetKey((KeyCode)key))
            {
                lastKey = key;
                GUI.Box(new Rect(200f, row * 30, 200f, 30f), "key=" + lastKey);
                row++;
            }
            key++;
        }
        // lastKey ends as the highest held code, or 0 when no key is held.
        GUI.Box(new Rect(0f, 0f, 200f, 30f), "key=" + lastKey);
        GUI.Box(new Rect(0f, 30f, 200f, 30f), Input.GetAxis("Horizontal").ToString());
        GUI.Box(new Rect(0f, 60f, 200f, 30f), Input.GetAxis("Vertical").ToString());
        GUI.Box(new Rect(0f, 90f, 200f, 30f), Input.GetAxis("Axis3").ToString());
        GUI.Box(new Rect(0f, 120f, 200f, 30f), Input.GetAxis("Axis4").ToString());
        GUI.Box(new Rect(0f, 150f, 200f, 30f), Input.GetAxis("Axis5").ToString());
        GUI.Box(new Rect(0f, 180f, 200f, 30f), Input.GetAxis("Axis6").ToString());
        GUI.Box(new Rect(0f, 210f, 200f, 30f), Input.GetAxis("Axis7").ToString());
        GUI.Box(new Rect(0f, 240f, 200f, 30f), Input.GetAxis("Axis12").ToString());
        GUI.Box(new Rect(0f, 270f, 200f, 30f), Input.GetAxis("Axis13").ToString());
        // Joystick names are listed below the axis boxes from y=300, and the key variable is
        // reused as the index.
        for (key = 0; key < Input.GetJoystickNames().Length; key++)
        {
            GUI.Box(new Rect(0f, 300 + 30 * key, 200f, 30f), Input.GetJoystickNames()[key]);
        }
    }
    public virtual void Main()
    {
    }
}
