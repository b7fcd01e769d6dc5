using UnityEngine;
using System;

[Serializable]
public class EldaDexRace : MonoBehaviour
{
  public int dir = 0;
  public float tilt;
  /// <summary>
  /// accel and brake stay set until the matching ":Up" message arrives, unlike dir.
  /// </summary>
  public bool accel;
  public bool brake;

  public bool isConnected = true;


    //
	//		dir= 1:UP, 2:DOWN, 3:LEFT, 4:RIGHT, 5:"A key", 6:"B key"
    //
    public void  Start ()
    {
    }
    public void  Update ()
    {
    }
    public void OnGUI()
    {
      //
      // left 0, right 180
      //
      // OnGUI runs for the layout and the repaint pass of every frame; the message is read in
      // the repaint pass alone.
      if(Event.current.type != EventType.Repaint) return;
      string sMsg = CALBEVIAGameFifo.GetCALBEVIAMsg();
      // Cleared on every repaint, so a key code lasts one frame.
      dir = 0;
      if(sMsg != string.Empty)
		  {
        if(sMsg == "HasDevice") isConnected = true;
        else if(sMsg == "Key:Up") dir = 1;
        else if(sMsg == "Key:Down") dir = 2;
        else if(sMsg == "Key:Left") dir = 3;
        else if(sMsg == "Key:Right") dir = 4;
        else if(sMsg == "Key:A") dir = 5;
        else if(sMsg == "Key:B") dir = 6;
        else if(sMsg == "View:Up") dir =7;
	      else if(sMsg == "Reset:Up") dir =8;
        else if(sMsg == "Pause") dir = 9;
        else if(sMsg == "Forward:Dn") accel = true;
        else if(sMsg == "Forward:Up") accel = false;
        else if(sMsg == "Backward:Dn") brake = true;
        else if(sMsg == "Backward:Up") brake = false;
        if(sMsg.Substring(0,3) == "Ang")
        {
		  	  float angle = float.Parse(sMsg.Substring(4), System.Globalization.CultureInfo.InvariantCulture);
          // Maps 0..180 degrees to -1..1: 0 gives -1, 90 gives 0, 180 gives 1.
          tilt = (angle -90)/90.0f;
        }
        else
		    GUI.Label(new Rect(500, 70, 400, 30), sMsg);
      }
      GUI.Label(new Rect(500, 10, 400, 30), "tilt:" + tilt);
      GUI.Label(new Rect(500, 30, 400, 30), "accel:" + accel);
      GUI.Label(new Rect(500, 50, 400, 30), "brake:" + brake);
    }
}
