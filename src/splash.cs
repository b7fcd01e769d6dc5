/*
 * Shows the splash scene for a fixed number of frames while asking CALBEVIAGameFifo for the
 * license state, then saves that state to PlayerPrefs and loads scene 1. Start opens the FIFO and
 * sends the request, and Update polls for replies every frame.
 */
using System;
using UnityEngine;
[Serializable]
public class splash : MonoBehaviour
{
    private int splash_count;
    public int isOnAppTrial;
    public splash()
    {
        // Trial (1) stays the default until a standard-license reply arrives.
        this.isOnAppTrial = 1;
    }
    public virtual void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
    public virtual void Start()
    {
        CALBEVIAGameFifo.InitGameFifo();
        CALBEVIAGameFifo.SendMsg("License", "1P");
    }
    public virtual void Update()
    {
        string message = CALBEVIAGameFifo.GetCALBEVIAMsg();
        // Any other message leaves the flag unchanged.
        if (message != string.Empty)
        {
            if (message == "License:Trial")
            {
                this.isOnAppTrial = 1;
            }
            else if (message == "License:Std")
            {
                this.isOnAppTrial = 0;
            }
        }
        // The counter starts at 0, so the load first fires on the 152nd Update.
        if (this.splash_count > 150)
        {
            PlayerPrefs.SetInt("isOnAppTrial", this.isOnAppTrial);
            Application.LoadLevel(1);
        }
        this.splash_count++;
    }
    public virtual void Main()
    {
    }
}
