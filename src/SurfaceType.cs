/*
 * Serializable per-surface tuning record holding speed and slip ranges with their values, force
 * multipliers, a brake amount and optional slip and grip sounds.
 */
using UnityEngine;
using System;


[Serializable]
public class SurfaceType
{
	public string Name;
	public float SpeedStart = 3;
	public float SpeedEnd = 15;
	public float SpeedValue = 0.4f;
	public float SlipStart = 1;
	public float SlipEnd = 2;
	public float SlipValue = 0.3f;
	public float MultiplyF = 1.2f;
	public float MultiplyS = 0.8f;
	public float Brake;
	public AudioClip SlipSound = null;
	public AudioClip GripSound = null;
}
