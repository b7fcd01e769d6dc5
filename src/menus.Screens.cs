using UnityEngine;

public partial class menus : MonoBehaviour
{
	// GUI Stuff
	public void OnGUI()
	{
		// OnGUI draws nothing for these menu states; only state 100 and states above 100 reach the
		// code below.
		if (menu_id == 0) return;
		if (menu_id == 1) return;
		if (menu_id == 2) return;
		if (menu_id == 3) return;
		if (menu_id == 4) return;

		if (menu_id == 11) return;
		if (menu_id == 12) return;
		if (menu_id == 13) return;
		if (menu_id == 14) return;
		if (menu_id == 15) return;

		if (menu_id == 5) return;

		if (menu_id == 13) return;

		if (menu_id == 31) return;
		if (menu_id == 32) return;
		if (menu_id == 33) return;
		if (menu_id == 34) return;
		if (menu_id == 35) return;


		// State 100 is set after a scene load is requested, and this covers the whole screen with
		// fadeTexture for as long as it lasts.
		if (menu_id == 100)  // Start menu
		{
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeTexture);		
		}	
		else if (menu_id > 100)
		{
			// For states above 100, black_count is decremented on every OnGUI call, and the 100 is
			// dropped only when the count is already 0. For example, menu_id 111 with black_count
			// 2 needs three calls: 2→1, 1→0, then the third call sets menu_id to 11, leaves
			// black_count at -1, and later calls return early.
			if (black_count == 0) menu_id = menu_id - 100;
			black_count -= 1;
		}
	}
	
	/// <summary>
	/// Any pause, such as the app being sent to the background on Android, quits the application
	/// rather than suspending it.
	/// </summary>
	public void OnApplicationPause(bool pauseStatus) // ANDROID EXIT APP
	{
		if (pauseStatus) Application.Quit();
	}

	// Setup functions	
	public int CircleIndex(int index, int count)
	{
    	// Wraps by at most one count in either direction: with count 5, index 5 becomes 0 and -1
    	// becomes 4, but 11 would become 6. Callers here only ever pass the current index plus or
    	// minus 1.
    	if( index > count-1 ) return index - count;
    	else if( index < 0 ) return index + count;
    	return index;
	}
	
	/// <summary>
	/// Builds a static showroom car: placed at the origin, turned 140 degrees about the vertical
	/// axis, with its Car and Controller components disabled.
	/// </summary>
	public void InstanCar(int CarIndex)
	{
      	mycar = (Car)Instantiate(Cars[CarIndex],new Vector3(0,0,0),Quaternion.identity);
      	mycar.transform.Rotate(Vector3.up * 140);
      	mycar.Enabled = false;
      
      	Rigidbody RB = (Rigidbody)mycar.GetComponent(typeof(Rigidbody));
  		// Removing the Rigidbody keeps physics from moving the display car.
  		Destroy(RB);
      	CarCtrl = (Controller)mycar.GetComponent(typeof(Controller));
      	CarCtrl.Enabled = false;
	}

	/// <summary>
	/// Converts a button transform into a pixel Rect. localPosition is the centre as a fraction of
	/// the screen, and localScale multiplied by localEulerAngles on each axis is the size as a
	/// fraction. For example, on an 800-wide screen with x position 0.5, x scale 0.2 and x angle 1,
	/// the width is 160 and the left edge is 800*(0.5-0.1)=320.
	/// </summary>
	public Rect ButtRect(Transform butt)
	{
		Rect butt_rect = new Rect();

		// SetRect(x, y, w, h)
		butt_rect.Set(Screen.width*(butt.localPosition.x - 0.5f*butt.localScale.x*butt.localEulerAngles.x),
				Screen.height*(butt.localPosition.y - 0.5f*butt.localScale.y*butt.localEulerAngles.y),
				Screen.width*butt.localScale.x*butt.localEulerAngles.x,
				Screen.height*butt.localScale.y*butt.localEulerAngles.y);


		return butt_rect;	
	}
	/// <summary>
	/// Toggles both the texture and the text of each button; a transform lacking either component
	/// is skipped for that component.
	/// </summary>
	public void ShowButts(Transform[] butt_arr, bool show)
	{
		GUITexture ugui = null;
	  	GUIText gui_t = null;

		for (var i=0; i<butt_arr.Length; i++)
		{
	      	ugui = (GUITexture)butt_arr[i].GetComponent(typeof(GUITexture));
	      	if (ugui != null) ugui.enabled = show;
	      	
			gui_t = (GUIText)butt_arr[i].GetComponent(typeof(GUIText));
	      	if (gui_t != null) gui_t.enabled = show;
		}
	}
	/// <summary>
	/// Stores each button's width/height ratio in scale.z, for example x 0.2 and y 0.1 give z 2.
	/// ButtScreenRatio reads this value, so this method must run first.
	/// </summary>
	public void ButtRatio(Transform[] butt_arr)
	{
		for (var i=0; i<butt_arr.Length; i++)
		{
                    float aspect = butt_arr[i].localScale.x / butt_arr[i].localScale.y;
                    Vector3 scale = butt_arr[i].localScale;
                    scale.z = aspect;
                    butt_arr[i].localScale = scale;
		}
	}
	
	/// <summary>
	/// Recomputes height from width, the stored z ratio and the given ratio, scaled by 480/800. For
	/// example, x 0.2, z 2 and ratio 800/480 give 0.1*(800/480)*(480/800) = 0.1, which is the
	/// original height.
	/// </summary>
	public void ButtScreenRatio(Transform[] butt_arr, float ratio)
	{
		for (var i=0; i<butt_arr.Length; i++)
		{
                    float y = butt_arr[i].localScale.x / butt_arr[i].localScale.z * ratio / 800 * 480;
                    Vector3 scale = butt_arr[i].localScale;
                    scale.y = y;
                    butt_arr[i].localScale = scale;
		}
	}

	/// <summary>
	/// Only the first CarCount entries of car_id, car_speed and car_grid are written, so these
	/// arrays must hold at least CarCount items. Per-car keys take the index as a suffix, for
	/// example "Car ID0".
	/// </summary>
	public void SetLevel(Challenge level)
	{
      	PlayerPrefs.SetInt("Game Type",level.game_type);
      	PlayerPrefs.SetInt("Track ID",level.track_id);
      	PlayerPrefs.SetInt("Game Laps",level.GameLaps);
      	PlayerPrefs.SetInt("Car Count",level.CarCount);
      	for (var i=0; i<level.CarCount; i++)
      	{
      		PlayerPrefs.SetInt("Car ID"+i,level.car_id[i]);
			PlayerPrefs.SetFloat("Car Speed"+i,level.car_speed[i]);
			PlayerPrefs.SetInt("Car Grid"+i,level.car_grid[i]);
		}
		PlayerPrefs.SetFloat("Attack Time",level.attack_time);
	}

	// Common fonctions
	public void GoSingleRace()
	{
		// Enters the car selection screen from the main menu.
		ShowButts(main_butt, false);
		ShowButts(trial_butt, false);
		ShowButts(car_butt, true);

	    // Dots are spaced 0.05 apart and centred on 0.5. For example, 5 cars give x positions 0.4,
	    // 0.45, 0.5, 0.55 and 0.6.
	    dot_arr = new Transform[Cars.Length];
	    for (var i = 0; i<Cars.Length; i++)
			dot_arr[i] = (Transform)Instantiate(select_dot, new Vector3(0.5f-0.025f*(Cars.Length-1)+i*(0.05f), 0.19f, 0), Quaternion.identity);
		
	    ((GUITexture)dot_arr[car_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];


      	// The tilt and narrow field of view frame the showroom car.
      	transform.localEulerAngles = new Vector3(6,0,0);
		camera.fov = 32;

		// challenge_butt[8] is shown when the selected car needs more passed challenges than
		// ChallengePassed.
		if (cars_unlock[car_id] > ChallengePassed) 
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		else 
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;

		// State 11 is the car selection screen, the same state GoBackCars returns to.
		menu_id = 11;
	}


	public void GoTracks()
	{
    	((GUITexture)track_butt[6].GetComponent(typeof(GUITexture))).texture = Tracks_menu[track_id];	
		ShowButts(car_butt, false);
		ShowButts(track_butt, true);
      
		// The showroom car and the car dots belong to the previous screen and are destroyed before
		// the track dots replace them in dot_arr.
		Destroy(mycar.gameObject);
		// destroy cars dot
		for (var i = 0; i<dot_arr.Length; i++)
			Destroy(dot_arr[i].gameObject);
		
	    dot_arr = new Transform[Tracks_menu.Length];
	    for (var i = 0; i<Tracks_menu.Length; i++)
			dot_arr[i] = (Transform)Instantiate(select_dot, new Vector3(0.5f-0.025f*(Tracks_menu.Length-1)+i*(0.05f), 0.19f, 0), Quaternion.identity);
		
	    ((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];


		// A locked track shows the dark preview, blank lap text and a hidden track_butt[9]. An
		// unlocked track shows its own preview and GameLaps.
		if (tracks_unlock[track_id] > ChallengePassed) 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
	      	((GUITexture)track_butt[6].GetComponent(typeof(GUITexture))).texture = Tracks_menu_dark;
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = false;
		}
		else 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
	      	((GUITexture)track_butt[6].GetComponent(typeof(GUITexture))).texture = Tracks_menu[track_id];
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = true;
		}

		menu_id = 12;
	}

		
	/// <summary>
	/// Moves the highlight to the previous track, wrapping from the first track to the last.
	/// </summary>
	public void TracksLeft()
	{
	    ((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
	    // Uses the current track_id before the change, so the old dot is reset to dot_tex[0] above
	    // and the new one is set to dot_tex[1] below.
	    track_id = CircleIndex(track_id-1, Tracks_menu.Length);
	    ((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];


		if (tracks_unlock[track_id] > ChallengePassed) 
		{
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = false;
		}
		else 
		{
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = true;
		}
	    
	    
	    
	    
	    // The copy of the preview starts at x -0.3, left of the visible 0..1 range. Together with
	    // slide_count 10 and state 16, this marks a slide in from the left.
	    track_inst = (Transform)Instantiate(track_butt[6], new Vector3(-0.3f, 0.51f, 0), Quaternion.identity);
      	slide_count = 10;
      	menu_id = 16;

		// Here the dark or normal texture is applied to the sliding copy track_inst, not to
		// track_butt[6].
		if (tracks_unlock[track_id] > ChallengePassed) 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
	      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu_dark;
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = false;
		}
		else 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
	      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu[track_id];
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = true;
		}
	}
	
	
	/// <summary>
	/// Mirror of TracksLeft: moves to the next track and wraps from the last track to the first.
	/// </summary>
	public void TracksRight()
	{
	    ((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
	    track_id = CircleIndex(track_id+1, Tracks_menu.Length);
	    ((GUITexture)dot_arr[track_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];


		if (tracks_unlock[track_id] > ChallengePassed) 
		{
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = false;
		}
		else 
		{
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = true;
		}
	    
	    
	    // The copy starts at x 1.3, right of the screen, and the method enters state 17 instead of
	    // 16.
	    track_inst = (Transform)Instantiate(track_butt[6], new Vector3(1.3f, 0.51f, 0), Quaternion.identity);
      	slide_count = 10;
      	menu_id = 17; 


		if (tracks_unlock[track_id] > ChallengePassed) 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
	      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu_dark;
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = false;
		}
		else 
		{
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;
		
	     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = GameLaps.ToString();
	      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu[track_id];
			((GUITexture)track_butt[9].GetComponent(typeof(GUITexture))).enabled = true;
		}
	}

	/// <summary>
	/// Builds a single race from the current choices and launches it.
	/// </summary>
	public void GoStartSingle()
	{
      	single_level.game_type = 1;
      	single_level.track_id = track_id;
      	single_level.GameLaps = GameLaps;
      	single_level.CarCount = CarCount;
      	for (var i=0; i<CarCount; i++)
      	{
      		// Slot 0 is the player's car with speed SpeedP*0.25+0.5, so SpeedP 2 gives 1.0. The
      		// other slots take the cars that follow car_id in the list, wrapping around, and use
      		// SpeedAI.
      		if (i == 0)
      		{
      			single_level.car_id[i] = car_id;
      			single_level.car_speed[i] = SpeedP*0.25f+0.5f;
      		}
      		else
      		{
      			single_level.car_id[i] = CircleIndex(car_id + i, Cars.Length);
			    single_level.car_speed[i] = SpeedAI*0.25f+0.5f;
      		}
      		// Grid values step by 3 and end at 0. For example, CarCount 4 gives -9, -6, -3 and 0,
      		// which puts the player in slot 0 at -9.
      		single_level.car_grid[i] = (i - CarCount+1)*3;
      	}
      	
      	SetLevel(single_level);
      	// Replay 0 and ChallengeLevel -1 are written alongside the level so the race scene reads
      	// them for a plain single race.
      	PlayerPrefs.SetInt("Replay",0);
      	PlayerPrefs.SetInt("ChallengeLevel",-1);

      	// Loads scene 2, and state 100 then covers the screen with the fade texture.
      	Application.LoadLevel(2);
      	menu_id = 100;
      	
	}
	
	
	/// <summary>
	/// Returns from the track screen to car selection.
	/// </summary>
	public void GoBackCars()
  	{
		ShowButts(track_butt, false);
		ShowButts(car_butt, true);

    	// Destroys the track dots before dot_arr is reallocated for cars.
    	for (var i = 0; i<dot_arr.Length; i++)
		Destroy(dot_arr[i].gameObject);

    	dot_arr = new Transform[Cars.Length];
    	for (var j = 0; j<Cars.Length; j++)
			dot_arr[j] = (Transform)Instantiate(select_dot, new Vector3(0.5f-0.025f*(Cars.Length-1)+j*(0.05f), 0.19f, 0), Quaternion.identity);
		
	    ((GUITexture)dot_arr[car_id].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
    	// The showroom car was destroyed by GoTracks, so it is created again here.
    	InstanCar(car_id);

		if (cars_unlock[car_id] > ChallengePassed) 
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		else 
			((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;

    	menu_id = 11;
  	}

	/// <summary>
	/// Enters the challenge browser.
	/// </summary>
	public void GoChallenge()
	{
	      	// Starts at the first unpassed challenge, clamped to the last index once every
	      	// challenge is passed.
	      	ChallengeLevel = ChallengePassed;
	      	if (ChallengeLevel > challengelist.levels.Length - 1) 
	      		ChallengeLevel = challengelist.levels.Length - 1;


			ShowButts(main_butt, false);
			ShowButts(trial_butt, false);
			ShowButts(challenge_butt, true);

      		// The challenge dots are spaced 0.03 apart at y 0.17. Dots for passed challenges
      		// (index below ChallengePassed) use dot_tex[2].
      		Destroy(mycar.gameObject);
	    	dot_arr = new Transform[challengelist.levels.Length];
	    	for (var i = 0; i<challengelist.levels.Length; i++)
	    	{
				dot_arr[i] = (Transform)Instantiate(select_dot, new Vector3(0.5f-0.015f*(challengelist.levels.Length -1)+i*(0.03f), 0.17f, 0), Quaternion.identity);
				if (i < ChallengePassed) 
					((GUITexture)dot_arr[i].GetComponent(typeof(GUITexture))).texture = dot_tex[2];
			}
				
	    	((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
	      	
	      	((GUIText)challenge_butt[3].GetComponent(typeof(GUIText))).text = ChallengeLevel+1+"/"+challengelist.levels.Length;
	      	((GUITexture)challenge_butt[6].GetComponent(typeof(GUITexture))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
	      	((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
	      	((GUIText)challenge_butt[9].GetComponent(typeof(GUIText))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
	      	((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).texture = race_type[challengelist.levels[ChallengeLevel].game_type];

	      	((GUIText)challenge_butt[11].GetComponent(typeof(GUIText))).text = (ChallengePassed*100/challengelist.levels.Length).ToString();

	      	// challenge_butt[13] marks a challenge that is already passed. The completion text
	      	// just above is an integer percentage, for example 3 of 10 passed gives 30.
	      	if (ChallengeLevel < ChallengePassed) 
	      		((GUITexture)challenge_butt[13].GetComponent(typeof(GUITexture))).enabled = true;
	      	else
	      		((GUITexture)challenge_butt[13].GetComponent(typeof(GUITexture))).enabled = false;

	      	// Because ChallengeLevel never exceeds ChallengePassed on entry, challenge_butt[8]
	      	// always ends up hidden here.
	      	if (ChallengeLevel > ChallengePassed) 
	      		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
	      	else
	      		((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;

      		// State 2 is the challenge screen.
      		menu_id = 2;
	}
	
	/// <summary>
	/// Moves to the previous challenge, wrapping from the first to the last.
	/// </summary>
	public void ChallengeLeft()
	{
	    ((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[0];
		// The dot being left goes back to plain, or to the passed texture if that challenge is
		// already passed.
		if (ChallengeLevel < ChallengePassed) 	
	   		((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[2];
			
	    ChallengeLevel = CircleIndex(ChallengeLevel-1, challengelist.levels.Length);
	    ((GUITexture)dot_arr[ChallengeLevel].GetComponent(typeof(GUITexture))).texture = dot_tex[1];
	      	
	    ((GUIText)challenge_butt[3].GetComponent(typeof(GUIText))).text = ChallengeLevel+1+"/"+challengelist.levels.Length;
	    ((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
	    ((GUIText)challenge_butt[9].GetComponent(typeof(GUIText))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
	    ((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).texture = race_type[challengelist.levels[ChallengeLevel].game_type];

	      	if (ChallengeLevel < ChallengePassed) 
	      		((GUITexture)challenge_butt[13].GetComponent(typeof(GUITexture))).enabled = true;
	      	else
	      		((GUITexture)challenge_butt[13].GetComponent(typeof(GUITexture))).enabled = false;
	      	
	      	// Challenges beyond the next unpassed one hide their car, race type,
	      	// challenge_butt[14] and lap count.
	      	if (ChallengeLevel > ChallengePassed) 
	      	{
		      	((GUIText)challenge_butt[9].GetComponent(typeof(GUIText))).text = "";
		      	((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).enabled = false;
		      	((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).enabled = false;
		      	((GUITexture)challenge_butt[14].GetComponent(typeof(GUITexture))).enabled = false;
	      	}
	      	else
	      	{
	      		((GUIText)challenge_butt[9].GetComponent(typeof(GUIText))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
		      	((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).enabled = true;
		      	((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).enabled = true;
		      	((GUITexture)challenge_butt[14].GetComponent(typeof(GUITexture))).enabled = true;
	      	}

		    // A copy of the track preview slides in from the left (x -0.3), with slide_count 10
		    // and state 26.
		    track_inst = (Transform)Instantiate(track_butt[6], new Vector3(-0.3f, 0.51f, 0), Quaternion.identity);
	      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
	      	slide_count = 10;
	      	

	      	// A locked challenge shows challenge_butt[8] and gives the sliding copy the dark track
	      	// texture; an unlocked one shows its real track.
	      	if (ChallengeLevel > ChallengePassed) 
	      	{
			    ((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = true;
		     	((GUIText)track_butt[7].GetComponent(typeof(GUIText))).text = "";
		      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu_dark;
		      	((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).enabled = false;
		      	((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).enabled = false;
		      	((GUITexture)challenge_butt[14].GetComponent(typeof(GUITexture))).enabled = false;
	      	}
	      	else
	      	{
			    ((GUITexture)challenge_butt[8].GetComponent(typeof(GUITexture))).enabled = false;
	      		
		      	((GUIText)challenge_butt[9].GetComponent(typeof(GUIText))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
		      	((GUITexture)track_inst.GetComponent(typeof(GUITexture))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
		      	((GUITexture)challenge_butt[7].GetComponent(typeof(GUITexture))).enabled = true;
		      	((GUITexture)challenge_butt[10].GetComponent(typeof(GUITexture))).enabled = true;
		      	((GUITexture)challenge_butt[14].GetComponent(typeof(GUITexture))).enabled = true;
	      	}

      		menu_id = 26; 
	}
}
