/*
 * Drives the game's front-end menu: inspector fields hold the button transforms, textures and
 * audio sources, and private fields hold the chosen car, race setup, control bindings and volumes.
 * Awake sizes the axis buffer, then Start restores saved trial state, options, challenge progress
 * and car choice from PlayerPrefs. Start then applies volumes, fills the race-setup labels, shows
 * the chosen car and starts the music. A saved restart request jumps straight into the challenge
 * screens. The awake_id and IsPassed keys are cleared once read, so each request is acted on only
 * once.
 */
using UnityEngine;

[System.Serializable]

public partial class menus : MonoBehaviour {
	
	public GUITexture menu_black;
	public Texture2D fadeTexture;
	
	public Car[] Cars;
	public Car mycar;
	
	public ChallengeList challengelist;
	public Challenge single_level;
	
	public Texture[] Cars_menu;
	public Texture[] Tracks_menu;
	public Texture Tracks_menu_dark;
	public Texture[] control_menu;
	public Texture[] camera_menu;
	public Texture[] option_menu;
	public Texture[] setup_speed;
	public Texture[] race_type;
	
	public Transform[] main_butt;
	public Transform[] credits_butt;
	public Transform[] options_tab;
	public Transform[] options_buttA;
	public Transform[] options_buttB;
	public Transform[] options_buttC;
	public Transform[] gamepad_butt;
	public Transform[] gamepadset_butt;
	public Transform[] tilt_butt;
	public Transform[] car_butt;
	
	public Texture[] left_butt_tex;
	public Texture[] right_butt_tex;
	public Texture[] check_tex;
	public Texture[] camera_tex;
	public Texture[] control_tex;
	
	public Transform[] track_butt;
	public Transform track_inst;
	
	public int slide_count;
	
	public Transform[] challenge_butt;
	
	public Transform[] setup_butt;
	public Transform[] setup_buttB;
	
	public Transform[] quit_butt;
	
	public Transform[] buy_butt;
	public Transform[] trial_butt;
	public Transform[] unlock_butt;
	public Transform[] unlockcar_butt;
	public Transform[] unlocktrk_butt;

	public Transform select_dot;
	public Transform[] dot_arr;
	public Texture[] dot_tex;
	
	public AudioSource menu_sound;
	public AudioSource pos_sound;
	public AudioSource neg_sound;
	public AudioSource stamp_sound;
	public AudioSource menu_music;
	
	public int[] cars_unlock;
	public int[] tracks_unlock;
	
	private Controller CarCtrl;
	
	private int menu_id;
	private int car_id;
	private int track_id;
	
	private int ChallengeLevel = -1;
	public int ChallengePassed;
	
	private int GameLaps;
	private int CarCount;
	
	/// <summary>
	/// Indices into setup_speed that pick the speed texture shown on the player and AI setup
	/// buttons (2 and 1 at start).
	/// </summary>
	private int SpeedP = 2;
	private int SpeedAI = 1;
	
	private int ScreenGridX;
	private int ScreenGridY;
	
	private int single_mode;
	
	private int black_count;
	
	private string textAreaString = "text area";

	private int selectionGridInt = 0;
    private string[] selectionStrings = new string[] { "Normal Race", "Elimination", "Drift", "Free Practice"};
	
	private int ControlMode;
	private int ControlAuto;
	private int ControlHide;
	private int CameraMode;
	
	private float volume_sfx = 0.9f;
	private float volume_music = 0.9f;
	
	private int InGameMenuFlag;
	
	private int RpmDisplay=1;
	
	/// <summary>
	/// Bindings are kept as int casts of KeyCode values.
	/// </summary>
	private int Control_steerL = (int)KeyCode.LeftArrow;
	private int Control_steerR = (int)KeyCode.RightArrow;
	private int Control_acc = (int)KeyCode.JoystickButton0;
	private int Control_brake = (int)KeyCode.JoystickButton1;
	private int Control_camera = (int)KeyCode.JoystickButton3;
	private int Control_reset = (int)KeyCode.JoystickButton2;
	private int Control_pause = (int)KeyCode.Return;
	private int Control_index = 0;
	public float Control_tiltSen = 0.5f;
	
	private float[] axis_init;
	
	private float lastx;
	
	private float car_rotate = 0.15f;
	public Transform car_drag;
	
	public int awake_id;
	public int IsPassed;
	public int focus_index = 0; 
	
	public bool dpad_pressed = true;
	
	public Moga_Input MogaInput;
	public My_Moga_Input MyMoga;
	
	public EldaDex eldadex;
	
	public int isOnAppTrial=1;
	
	/*******************************************************/
	public void Awake()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// One float per input axis, seven in all; Awake runs before Start, so the buffer exists
		// before any menu logic reads it.
		axis_init = new float[7];
	}
	/*******************************************************/
	// Use this for initialization
	public void Start () {
		if(PlayerPrefs.HasKey("isOnAppTrial"))
			isOnAppTrial = PlayerPrefs.GetInt("isOnAppTrial");
		// Any nonzero stored value, or the default of 1 when the key is absent, shows the trial
		// buttons.
		if(isOnAppTrial!=0)
			ShowButts(trial_butt, true);
		
		LoadOptions();
		if(MyMoga.isConnected == true)
			ControlMode = 4;
		ControlMode = 0;
		ControlHide = 1;
		
		// Writes the loaded options back at once, so the stored values match what Start has just
		// set.
		SaveOptions();
		
		if(PlayerPrefs.HasKey("ChallengePassed"))
			ChallengePassed = PlayerPrefs.GetInt("ChallengePassed");
		
		if(PlayerPrefs.HasKey("Car ID0"))
			car_id = PlayerPrefs.GetInt("Car ID0");
		
		
		if(PlayerPrefs.HasKey("awake_id"))
		{
			awake_id = PlayerPrefs.GetInt("awake_id");
			// Reset to 0 after reading, so a later plain launch does not repeat the restart
			// handoff.
			PlayerPrefs.SetInt("awake_id", 0);
		}
		
		if(PlayerPrefs.HasKey("IsPassed"))
		{
			IsPassed = PlayerPrefs.GetInt("IsPassed");
			PlayerPrefs.SetInt("IsPassed", 0);
		}
		
		menu_sound.volume = volume_sfx;
		pos_sound.volume = volume_sfx;
		neg_sound.volume = volume_sfx;
		stamp_sound.volume = volume_sfx;
		menu_music.volume = volume_music;
		
		
		PlayerPrefs.SetString("Player Name", "Jordan Sample");
		
		GameLaps = 1;
		CarCount = 2;
		Time.timeScale = 1.0f;
		
		// Divides the screen into a 16 by 16 grid for layout; a 1280-pixel width gives 80-pixel
		// columns (integer division drops any remainder).
		ScreenGridX = Screen.width/16;
		ScreenGridY = Screen.height/16;
		
		// Shows the car restored from "Car ID0", or car 0 when no choice was saved.
		InstanCar(car_id);
		
		((GUIText)setup_butt[3].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
		((GUIText)setup_butt[4].GetComponent(typeof(GUIText))).text = (CarCount-1).ToString();
		
		((GUITexture)setup_butt[5].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedP];
		((GUITexture)setup_butt[6].GetComponent(typeof(GUITexture))).texture = setup_speed[SpeedAI];
		
		menu_music.Play();
		
		// When the restart request comes back with IsPassed nonzero, the challenge-passed screen
		// opens; otherwise the challenge screen opens.
		if(awake_id == 2) //RESTART
		{
			if(IsPassed!=0)
				GoChallengePassed();
			else
				GoChallenge();
		}
	}

}
