/*
 * Polls the game message queue each frame and turns key messages into a direction code in dir. It
 * strips the prefix from angle messages and keeps the rest unchanged. Every message is stored in a
 * bounded first-in, first-out log.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class EldaDex : MonoBehaviour
{
  public string sCurScene = "Menu";
	public string m_sCurMsg = string.Empty;
	private ArrayList FiFoLogs = new ArrayList(); //FiFo logs
  public int m_MsgCount = 20;
  public int dir = 0;
  public bool isConnected = true;
  public int isOnAppTrial = 1;
	
  public void  Start ()
  {
    CALBEVIAGameFifo.SetScene("Menu");
  }
  public void  Update ()
  {
    string sMsg = CALBEVIAGameFifo.GetCALBEVIAMsg();
    // Cleared each frame, so a key code lasts only the frame its message arrived.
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
      // Messages starting with "Ang" keep only the text from index 4, so "Ang:90" stores "90".
      if(sMsg.Substring(0,3) == "Ang") m_sCurMsg=sMsg.Substring(4);
      else m_sCurMsg = sMsg;
      // Drops the oldest entry before adding, so a full log keeps m_MsgCount entries.
      if (FiFoLogs.Count >= m_MsgCount)
				FiFoLogs.RemoveAt(0);
			FiFoLogs.Add(m_sCurMsg);
    }
  }

  public void OnApplicationQuit()
  {
    CALBEVIAGameFifo.StopConnect();
  }
  public void OnGUI()
  {
  }
}
