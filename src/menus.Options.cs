/*
 * Drives several menu screens of one shared class: challenge level browsing, the options screen,
 * saving and loading settings through PlayerPrefs, launching a replay, and capturing a key or axis
 * for control binding. The screen methods hide and show button groups, fill them from the current
 * level or setting fields, and finish by setting menu_id to pick the active screen.
 * GoChallengePassed builds dot_arr, which ChallengeRight then updates in place, so it must run
 * first. GetInit must run before GetControl so axis readings have a baseline.
 */
using UnityEngine;

public partial class menus : MonoBehaviour {
	
	/// <summary>
	/// Moves to the next challenge and redraws the screen; "reachable" means ChallengeLevel &lt;=
	/// ChallengePassed. With ChallengePassed = 3, levels 0-2 show the mark in challenge_butt[13],
	/// level 3 is playable but unmarked, and level 4 and up hide car, laps and race type and get
	/// the dark track picture.
	/// </summary>
	public virtual void ChallengeRight(){//challenge cagetory
		// The old dot is reset before the index changes, to dot_tex[0] or to dot_tex[2] if it is a
		// passed level, so only one dot keeps the dot_tex[1] highlight.
		dot_arr[ChallengeLevel].GetComponent<GUITexture>().texture = dot_tex[0];
		if (ChallengeLevel < ChallengePassed) dot_arr[ChallengeLevel].GetComponent<GUITexture>().texture = dot_tex[2];
		// The new index comes from CircleIndex, given ChallengeLevel + 1 and the level count.
		ChallengeLevel = (CircleIndex(ChallengeLevel + 1, challengelist.levels.Length));
		dot_arr[ChallengeLevel].GetComponent<GUITexture>().texture = dot_tex[1];
		// Shown one-based: index 2 of 5 levels reads "3/5".
		challenge_butt[3].GetComponent<GUIText>().text = (ChallengeLevel + 1) + "/" + (challengelist.levels.Length);
		challenge_butt[7].GetComponent<GUITexture>().texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
		challenge_butt[9].GetComponent<GUIText>().text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
		challenge_butt[10].GetComponent<GUITexture>().texture = race_type[challengelist.levels[ChallengeLevel].game_type];
		if (ChallengeLevel < ChallengePassed) challenge_butt[13].GetComponent<GUITexture>().enabled = true; else challenge_butt[13].GetComponent<GUITexture>().enabled = false;
		if (ChallengeLevel > ChallengePassed) {
			challenge_butt[9].GetComponent<GUIText>().text = "";
			challenge_butt[7].GetComponent<GUITexture>().enabled = false;
			challenge_butt[10].GetComponent<GUITexture>().enabled = false;
			challenge_butt[14].GetComponent<GUITexture>().enabled = false;
		} else {
			challenge_butt[9].GetComponent<GUIText>().text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
			challenge_butt[7].GetComponent<GUITexture>().enabled = true;
			challenge_butt[10].GetComponent<GUITexture>().enabled = true;
			challenge_butt[14].GetComponent<GUITexture>().enabled = true;
		}
		// A new track picture is instantiated from track_butt[6] at a fixed position on every
		// call, then given the level's track texture or, further down, the dark one.
		track_inst = (Transform)Instantiate(track_butt[6],new Vector3(1.3f,0.51f,0), Quaternion.identity);
		track_inst.GetComponent<GUITexture>().texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
		slide_count=10;
		// The lock test is repeated after the track picture exists, because only now can its
		// texture be swapped for Tracks_menu_dark.
		if (ChallengeLevel > ChallengePassed) {
			challenge_butt[8].GetComponent<GUITexture>().enabled = true;
			track_butt[7].GetComponent<GUIText>().text = "";
			track_inst.GetComponent<GUITexture>().texture = Tracks_menu_dark;
			challenge_butt[7].GetComponent<GUITexture>().enabled = false;
			challenge_butt[10].GetComponent<GUITexture>().enabled = false;
		} else {
			challenge_butt[8].GetComponent<GUITexture>().enabled = false;
			challenge_butt[9].GetComponent<GUIText>().text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
			track_inst.GetComponent<GUITexture>().texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
			challenge_butt[7].GetComponent<GUITexture>().enabled = true;
			challenge_butt[10].GetComponent<GUITexture>().enabled = true;
		}
		menu_id = 27;
	}
	
	/// <summary>
	/// Switches from the main and trial buttons to the options screen, removes the displayed car,
	/// and draws every control from the current fields.
	/// </summary>
	public virtual void GoOptions() {
		ShowButts(main_butt, false);
		ShowButts(trial_butt, false);
		ShowButts(options_buttA, true);
		Destroy(mycar.gameObject);
		
		options_buttA[0].GetComponent<GUITexture>().texture = option_menu[0];
		options_buttA[2].GetComponent<GUITexture>().texture = camera_menu[CameraMode];
		// With ControlMode 1 the auto checkbox always shows check_tex[1], whatever ControlAuto
		// holds.
		if (ControlMode == 1) options_buttA[7].GetComponent<GUITexture>().texture = check_tex[1];
		else options_buttA[7].GetComponent<GUITexture>().texture = check_tex[ControlAuto];
		// The integer flags here and at the checkboxes below are used directly as check_tex
		// indices, so they must stay within its bounds.
		options_buttA[8].GetComponent<GUITexture>().texture = check_tex[ControlHide];
		options_buttB[5].GetComponent<GUITexture>().texture = camera_tex[CameraMode];
		options_buttA[5].GetComponent<GUITexture>().texture = control_menu[ControlMode];
		options_buttA[6].GetComponent<GUITexture>().texture = control_tex[ControlMode];
		
		// The knob sits at the track centre minus 0.26 plus volume times 0.52, so volume 0 is at
		// the left end, 1 at the right end and 0.5 exactly on the centre.
		options_buttC[3].position = new Vector3((options_buttC[2].position.x - 0.26f) + (float)(volume_sfx*0.52),options_buttC[3].position.y,options_buttC[3].position.z);
		options_buttC[4].position = new Vector3((options_buttC[2].position.x - 0.26f) + (float)(volume_music*0.52),options_buttC[4].position.y,options_buttC[4].position.z);
		
		options_buttC[5].GetComponent<GUITexture>().texture = check_tex[InGameMenuFlag];
		options_buttC[6].GetComponent<GUITexture>().texture = check_tex[RpmDisplay];
		
		menu_id = 31;
	}
	/// <summary>
	/// Opens the challenge screen on the last passed level, clamped to the final level when
	/// ChallengePassed exceeds the level count.
	/// </summary>
	public virtual void GoChallengePassed(){
		ChallengeLevel = ChallengePassed - 1;
		if (ChallengeLevel > (challengelist.levels.Length - 1)) ChallengeLevel = (challengelist.levels.Length - 1);
		ShowButts(main_butt, false);
		ShowButts(trial_butt, false);
		ShowButts(challenge_butt, true);
		challenge_butt[1].GetComponent<GUITexture>().enabled = false;
		challenge_butt[2].GetComponent<GUITexture>().enabled = false;
		challenge_butt[4].GetComponent<GUITexture>().enabled = false;
		challenge_butt[5].GetComponent<GUITexture>().enabled = false;
		Destroy(mycar.gameObject);
		
		// One dot per level, centred on x = 0.5 with 0.03 spacing: with 5 levels they run from
		// 0.44 to 0.56.
		dot_arr = new Transform[challengelist.levels.Length];
		for (int i = 0; i < challengelist.levels.Length; i++){
			dot_arr[i] = (Transform)Instantiate(select_dot,new Vector3(0.5f - 0.015f*(challengelist.levels.Length-1)+(i*0.03f),0.17f,0), Quaternion.identity);
			if (i < ChallengePassed) dot_arr[i].GetComponent<GUITexture>().texture = dot_tex[2];
		}
		dot_arr[ChallengeLevel].GetComponent<GUITexture>().texture = dot_tex[1];
		
		challenge_butt[3].GetComponent<GUIText>().text = (ChallengeLevel + 1) + "/" + (challengelist.levels.Length);
		challenge_butt[6].GetComponent<GUITexture>().texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
		challenge_butt[7].GetComponent<GUITexture>().texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
		challenge_butt[9].GetComponent<GUIText>().text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
		challenge_butt[10].GetComponent<GUITexture>().texture = race_type[challengelist.levels[ChallengeLevel].game_type];
		// Integer division truncates the percentage: 3 of 8 passed shows 37.
		challenge_butt[11].GetComponent<GUIText>().text = (ChallengePassed*100/challengelist.levels.Length).ToString();
		challenge_butt[13].GetComponent<GUITexture>().enabled = false;
		
		challenge_butt[8].GetComponent<GUITexture>().enabled = false;
		slide_count=90;
		menu_id = 28;
		
	}
	/// <summary>
	/// ControlMode and ControlHide are forced to 0 and 1 before writing, so those keys always store
	/// these values. Key names must match LoadOptions exactly, including the space in "Control
	/// Mode".
	/// </summary>
	public virtual void SaveOptions() {
		ControlMode = 0;//Save only auto controls
		ControlHide = 1;
		PlayerPrefs.SetInt("Control Mode",ControlMode);
		PlayerPrefs.SetInt("ControlAuto",ControlAuto);
		PlayerPrefs.SetInt("ControlHide",ControlHide);
		PlayerPrefs.SetInt("Camera Mode",CameraMode);
		PlayerPrefs.SetFloat("volume_sfx", volume_sfx);
		PlayerPrefs.SetFloat("volume_music", volume_music);
		
		PlayerPrefs.SetInt("IGM", InGameMenuFlag);
		PlayerPrefs.SetInt("RPM", RpmDisplay);
		
		PlayerPrefs.SetInt("Control_steerL",Control_steerL);
		PlayerPrefs.SetInt("Control_steerR",Control_steerR);
		PlayerPrefs.SetInt("Control_acc",Control_acc);
		PlayerPrefs.SetInt("Control_brake",Control_brake);
		PlayerPrefs.SetInt("Control_camera",Control_camera);
		PlayerPrefs.SetInt("Control_reset",Control_reset);
		PlayerPrefs.SetInt("Control_pause",Control_pause);
		PlayerPrefs.SetFloat("Control_tiltSen",Control_tiltSen);
	}
	
	/// <summary>
	/// Each field is overwritten only if its key exists, so whatever a field held before the call
	/// stays as its default on a first run.
	/// </summary>
	public virtual void LoadOptions() {
		if (PlayerPrefs.HasKey("Control Mode")) ControlMode = PlayerPrefs.GetInt("Control Mode");
		if (PlayerPrefs.HasKey("ControlAuto")) ControlAuto = PlayerPrefs.GetInt("ControlAuto");
		if (PlayerPrefs.HasKey("ControlHide")) ControlHide = PlayerPrefs.GetInt("ControlHide");
		if (PlayerPrefs.HasKey("Camera Mode")) CameraMode = PlayerPrefs.GetInt("Camera Mode");
		if (PlayerPrefs.HasKey("volume_sfx")) volume_sfx = PlayerPrefs.GetFloat("volume_sfx");
		if (PlayerPrefs.HasKey("volume_music")) volume_music = PlayerPrefs.GetFloat("volume_music");
		
		if (PlayerPrefs.HasKey("IGM")) InGameMenuFlag = PlayerPrefs.GetInt("IGM");
		if (PlayerPrefs.HasKey("RPM")) RpmDisplay = PlayerPrefs.GetInt("RPM");
		
		if (PlayerPrefs.HasKey("Control_steerL")) Control_steerL = PlayerPrefs.GetInt("Control_steerL");
		if (PlayerPrefs.HasKey("Control_steerR")) Control_steerR = PlayerPrefs.GetInt("Control_steerR");
		if (PlayerPrefs.HasKey("Control_acc")) Control_acc = PlayerPrefs.GetInt("Control_acc");
		if (PlayerPrefs.HasKey("Control_brake")) Control_brake = PlayerPrefs.GetInt("Control_brake");
		if (PlayerPrefs.HasKey("Control_camera")) Control_camera = PlayerPrefs.GetInt("Control_camera");
		if (PlayerPrefs.HasKey("Control_reset")) Control_reset = PlayerPrefs.GetInt("Control_reset");
		if (PlayerPrefs.HasKey("Control_pause")) Control_pause = PlayerPrefs.GetInt("Control_pause");
		if (PlayerPrefs.HasKey("Control_tiltSen")) Control_tiltSen = PlayerPrefs.GetFloat("Control_tiltSen");
	}
	
	/// <summary>
	/// The screenshot flag, the Replay marker and a ChallengeLevel of -1 are all written before
	/// scene 2 is loaded.
	/// </summary>
	public virtual void Replay(bool capture) {
		if (capture) PlayerPrefs.SetInt("screenshot", 1);
		else PlayerPrefs.SetInt("screenshot", 0);
		PlayerPrefs.SetInt("Replay", 1);
		PlayerPrefs.SetInt("ChallengeLevel", -1);
		Application.LoadLevel(2);
		menu_id = 100;
	}
	
	public virtual int GetControl() {
		// Returns a positive key code, a negative axis code, or 0 when nothing was pressed this
		// frame.
		for (int kc=1; kc < 350; kc++){//get input
		  // Keys win over axes. The first released key code in 1..349 is returned, but Escape is
		  // never accepted.
		  if (Input.GetKeyUp((KeyCode)kc) && (KeyCode)kc != KeyCode.Escape) {return kc;}
		}
		// Axes are tested in this order against the GetInit baseline, and the first past 0.5 wins.
		// Each axis gives a pair, the odd code for negative and the even one for positive:
		// baseline 0.1 and Horizontal -0.5 gives a difference of -0.6, so -1. Axis12 and Axis13
		// are read raw, positive only, as -24 and -26.
		return (
		     (Input.GetAxis("Horizontal") - axis_init[0] < -0.5f) ? -1 :
		     (Input.GetAxis("Horizontal") - axis_init[0] > 0.5f) ? -2 :
	    	 (Input.GetAxis("Vertical") - axis_init[1] < -0.5f) ? -3 :
		     (Input.GetAxis("Vertical") - axis_init[1] > 0.5f) ? -4 :
		
		     (Input.GetAxis("Axis3") - axis_init[2] < -0.5f) ? -5 :
		     (Input.GetAxis("Axis3") - axis_init[2] > 0.5f) ? -6 :
		     (Input.GetAxis("Axis4") - axis_init[3] < -0.5f) ? -7 :
		     (Input.GetAxis("Axis4") - axis_init[3] > 0.5f) ? -8 :

		     (Input.GetAxis("Axis5") - axis_init[4] < -0.5f) ? -9 :
		     (Input.GetAxis("Axis5") - axis_init[4] > 0.5f) ? -10 :
		     (Input.GetAxis("Axis6") - axis_init[5] < -0.5f) ? -11 :
		     (Input.GetAxis("Axis6") - axis_init[5] > 0.5f) ? -12 :
			
			(Input.GetAxis("Axis7") - axis_init[6] < -0.5f) ? -13 :
			(Input.GetAxis("Axis7") - axis_init[6] > 0.5f) ? -14 :
			(Input.GetAxis("Axis12") > 0.5f) ? -24 :
			(Input.GetAxis("Axis13") > 0.5f) ? -26 :
			
			0
		        );
	}
	/// <summary>
	/// Records each axis's resting value so GetControl measures movement from it.
	/// </summary>
	public virtual void GetInit() {
		axis_init[0] = Input.GetAxis("Horizontal");
		axis_init[1] = Input.GetAxis("Vertical");
		axis_init[2] = Input.GetAxis("Axis3");
		axis_init[3] = Input.GetAxis("Axis4");
		axis_init[4] = Input.GetAxis("Axis5");
		axis_init[5] = Input.GetAxis("Axis6");
		axis_init[6] = Input.GetAxis("Axis7");
	}
}
