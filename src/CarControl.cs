/*
 * Serializable bundle of driving inputs: steering, throttle and three on/off flags.
 */
using UnityEngine;

[System.Serializable]
public class CarControl
{
	
	public float steer;
    public float throttle;
    public bool handbrake;
    public bool stop;
    public bool reset;

}
