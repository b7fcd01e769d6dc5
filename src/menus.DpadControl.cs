/*
 * Turns controller, keyboard and external direction input into one code per press (0 none, 1 up, 2
 * down, 3 left, 4 right, 5 confirm, 6 back), then hands that code to the screen selected by
 * menu_id. Inside a screen, buttons are drawn idle at scale 0.36 by 0.15 with a dim colour. The
 * focused button is drawn at 0.396 by 0.165, ten percent larger, with a pulsing grey. The code
 * then moves focus_index, changes a setting, or switches screens by setting menu_id and showing or
 * hiding button groups through ShowButts. menu_id, focus_index and the dpad_pressed latch are
 * fields, so they carry the current screen, the highlighted item and the held-input state from one
 * call to the next.
 */
using UnityEngine;

public partial class menus : MonoBehaviour
{
	
	
	/// <summary>
	/// Input is edge-triggered through dpad_pressed, so this method has to be called repeatedly. A
	/// held input is reported only once, and the latch clears only on a call where nothing is held.
	/// </summary>
	public virtual void DpadControl ()
	{
		int id;
		// Stays 0 unless an input fires this call. A held input that already fired leaves dpad at
		// 0 even though it is still down.
		int dpad = 0;
		float fx;
		Color cl1;
		// cs1 is the idle tint for most buttons. cs2 is darker and is used for the idle main-menu
		// entries and for the unfocused choice in the quit and buy dialogs.
		Color cs1 = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		Color cs2 = new Color (0.3f, 0.3f, 0.3f, 0.5f);
		
		// Pulsing highlight brightness: 0.5 ± 0.12·sin(12t), so fx swings between 0.38 and 0.62
		// with a period of 2π/12, about 0.52 seconds.
		fx = 0.5f + 0.12f * Mathf.Sin (Time.time * 12);
		cl1 = new Color (fx, fx, fx, 0.5f);
		//======= Main Menu dpad control ========
		if (MyMoga.isConnected) {
			// The else-if chain gives priority in this order: up, down, left, right, confirm,
			// back. If two inputs are active at once, only the first matching one is considered. A
			// stick tilted past ±0.5 counts the same as the matching button.
			if (Moga_Input.GetKey (KeyCode.Joystick1Button6) || Moga_Input.GetAxis ("P1 Vertical") < -0.5f) {
				if (!dpad_pressed) {
					dpad = 1;
					dpad_pressed = true;
				}
			} else if (Moga_Input.GetKey (KeyCode.Joystick1Button7) || Moga_Input.GetAxis ("P1 Vertical") > 0.5f) {
				if (!dpad_pressed) {
					dpad = 2;
					dpad_pressed = true;
				}
			} else if (Moga_Input.GetKey (KeyCode.Joystick1Button4) || Moga_Input.GetAxis ("P1 Horizontal") < -0.5f) {
				if (!dpad_pressed) {
					dpad = 3;
					dpad_pressed = true;
				}
			} else if (Moga_Input.GetKey (KeyCode.Joystick1Button5) || Moga_Input.GetAxis ("P1 Horizontal") > 0.5f) {
				if (!dpad_pressed) {
					dpad = 4;
					dpad_pressed = true;
				}
			} else if (Moga_Input.GetKeyUp (KeyCode.Joystick1Button14)) {
				if (!dpad_pressed) {
					dpad = 5;
					dpad_pressed = true;
				}
			} else if (Moga_Input.GetKeyUp (KeyCode.Joystick1Button13)) {
				if (!dpad_pressed) {
					dpad = 6;
					dpad_pressed = true;
				}
			} else {
				// This is reached only when none of the inputs above is active. Clearing the latch
				// here lets the next input fire. If the latch were never cleared, every later
				// press would be swallowed.
				dpad = 0;
				dpad_pressed = false;
			}
		} else {
			// Non-MyMoga path. Arrow keys, the "Vertical"/"Horizontal" axes and the
			// "Axis6"/"Axis5" axes are treated as equivalent, using the same 0.5 threshold.
			if (Input.GetKey (KeyCode.UpArrow) || Input.GetAxis ("Vertical") < -0.5f || Input.GetAxis ("Axis6") < -0.5f) {
				if (!dpad_pressed) {
					dpad = 1;
					dpad_pressed = true;
				}
			} else if (Input.GetKey (KeyCode.DownArrow) || Input.GetAxis ("Vertical") > 0.5f || Input.GetAxis ("Axis6") > 0.5f) {
				if (!dpad_pressed) {
					dpad = 2;
					dpad_pressed = true;
				}
			} else if (Input.GetKey (KeyCode.LeftArrow) || Input.GetAxis ("Horizontal") < -0.5f || Input.GetAxis ("Axis5") < -0.5f) {
				if (!dpad_pressed) {
					dpad = 3;
					dpad_pressed = true;
				}
			} else if (Input.GetKey (KeyCode.RightArrow) || Input.GetAxis ("Horizontal") > 0.5f || Input.GetAxis ("Axis5") > 0.5f) {
				if (!dpad_pressed) {
					dpad = 4;
					dpad_pressed = true;
				}
			} else if (Input.GetKeyDown (KeyCode.JoystickButton0)) {
				if (!dpad_pressed) {
					dpad = 5;
					dpad_pressed = true;
				}
			} else if (Input.GetKeyUp (KeyCode.JoystickButton1)) {
				if (!dpad_pressed) {
					dpad = 6;
					dpad_pressed = true;
				}
			} else if (Input.anyKeyDown && !Input.GetKeyDown (KeyCode.Escape) && !Input.GetKeyDown (KeyCode.JoystickButton1)) {
				if (!dpad_pressed) {
					dpad = 5;
					dpad_pressed = true;
				}
			} else {
				dpad = 0;
				dpad_pressed = false;
			}
		}
		// ======= Standard Menu control with a gamepad =======
		if (dpad == 0) dpad = eldadex.dir;
		
		// Main menu. focus_index 0–4 selects main_butt[0..4], and 5 selects trial_butt[0].
		// Everything is first drawn idle, then the focused entry is enlarged and pulsed.
		if (menu_id == 0) {	// ======= Main Menu =======
			
			main_butt[0].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			main_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			main_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			main_butt[3].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			main_butt[4].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			trial_butt[0].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			main_butt[0].guiTexture.color = cs2;
			main_butt[1].guiTexture.color = cs2;
			main_butt[2].guiTexture.color = cs2;
			main_butt[3].guiTexture.color = cs2;
			main_butt[4].guiTexture.color = cs1;
			trial_butt[0].guiTexture.color = cs1;
			
			
			if (focus_index == 0) {
				main_butt[0].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				main_butt[0].guiTexture.color = cl1;
			} else if (focus_index == 1) {
				main_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				main_butt[1].guiTexture.color = cl1;
			} else if (focus_index == 2) {
				main_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				main_butt[2].guiTexture.color = cl1;
			} else if (focus_index == 3) {
				main_butt[3].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				main_butt[3].guiTexture.color = cl1;
			} else if (focus_index == 4) {
				main_butt[4].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				main_butt[4].guiTexture.color = cl1;
			} else if (focus_index == 5) {
				trial_butt[0].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				trial_butt[0].guiTexture.color = cl1;
			}
			// Actions run before directional movement. Only one dpad code exists per call, so a
			// confirm or back here never also moves focus in the same call.
			if (dpad == 5 && focus_index == 0) {
				menu_sound.Play ();
				focus_index = 0;
				GoChallenge ();
			} else if (isOnAppTrial != 0 && dpad == 5 && focus_index == 5) {
				menu_sound.Play ();
				
				CALBEVIAGameFifo.SendMsg ("BuyGame", "1P");
				Application.Quit ();
			} else if (dpad == 5 && focus_index == 1) {
				menu_sound.Play ();
				focus_index = 0;
				// In trial mode, single race opens the buy dialog (menu 61) with focus 0. On the
				// next call, that dialog's clamp lifts focus to 1, which highlights buy_butt[1].
				if (isOnAppTrial != 0) {
					ShowButts (buy_butt, true);
					menu_id = 61;
				} else {
					ShowButts (trial_butt, false);
					GoSingleRace ();
				}
			} else if (dpad == 5 && focus_index == 2) {
				menu_sound.Play ();
				focus_index = 0;
				GoOptions ();
			} else if (dpad == 5 && focus_index == 3) {
				menu_sound.Play ();
				ShowButts (main_butt, false);
				ShowButts (trial_butt, false);
				// credits_butt[1] is placed at y = -0.8 before the credits are shown. The About
				// exit does the same, so the block always starts from that height.
				Vector3 v3p = credits_butt[1].position;
				v3p.y = -0.8f;
				credits_butt[1].position = v3p;
				ShowButts (credits_butt, true);
				menu_id = 5;
			} else if (dpad == 6 && focus_index != 4) {
				menu_sound.Play ();
				focus_index = 4;
			} else if (dpad == 5 || dpad == 6) {
				if (focus_index == 4) {
					menu_sound.Play ();
					ShowButts (quit_butt, true);
					menu_id = 4;
					focus_index = 2;
				}
			}
			
			// Directional Button response
			if (focus_index < 5) {
				if (dpad == 1) {
					focus_index--;
					if (focus_index < 0) focus_index = 0;
					menu_sound.Play ();
				} else if (dpad == 2) {
					focus_index++;
					if (focus_index > 4) focus_index = 4;
					menu_sound.Play ();
				} else if (isOnAppTrial != 0 && dpad == 4) {
					focus_index = 5;
					menu_sound.Play ();
				}
				
			} else if (dpad == 3) {
				focus_index = 4;
				menu_sound.Play ();
			}
		} else if (menu_id == 2) {	// ======= Challenge Menu =======
			challenge_butt[1].guiTexture.color = cs1;
			challenge_butt[2].guiTexture.color = cs1;	
			challenge_butt[4].guiTexture.color = cs1;
			challenge_butt[5].guiTexture.color = cs1;
			challenge_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			challenge_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			
			if (focus_index == 0) {
				if (dpad == 5) {
					// An unlocked level moves focus to the start entry (2) and returns at once.
					// This skips the highlight lines below for this call, and the next call
					// redraws with focus 2.
					if (ChallengeLevel <= ChallengePassed) {
						menu_sound.Play ();
						focus_index = 2;
						return;
					} else {
						neg_sound.Play ();
						// A locked level keeps focus and sets challenge_butt[8] to scale 0.18 by
						// 0.29, alongside the negative sound.
						Vector3 v3 = challenge_butt[8].localScale;
						v3.x = 0.18f;
						challenge_butt[8].localScale = v3;
						v3 = challenge_butt[8].localScale;
						v3.y = 0.29f;
						challenge_butt[8].localScale = v3;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					ShowButts (challenge_butt, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					menu_id = 0;
					focus_index = 0;
				}
				if (dpad == 3) {
					menu_sound.Play ();
					ChallengeLeft ();
				} else if (dpad == 4) {
					menu_sound.Play ();
					ChallengeRight ();
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 2;
				}
				// These highlight writes run whatever the dpad value, including right after a back
				// has hidden challenge_butt.
				challenge_butt[1].guiTexture.color = cs1;
				challenge_butt[2].guiTexture.color = cs1;
				challenge_butt[4].guiTexture.color = cl1;
				challenge_butt[5].guiTexture.color = cl1;
				challenge_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				challenge_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				
			} else if (focus_index == 1) {
				if (dpad == 5 || dpad == 6) {
					menu_sound.Play ();
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					ShowButts (challenge_butt, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					menu_id = 0;
					focus_index = 0;
				}
				if (dpad == 4) {
					menu_sound.Play ();
					focus_index = 2;
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				}
				challenge_butt[1].guiTexture.color = cl1;
				challenge_butt[2].guiTexture.color = cs1;
				challenge_butt[4].guiTexture.color = cs1;
				challenge_butt[5].guiTexture.color = cs1;
				challenge_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				challenge_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				
			} else if (focus_index == 2) {
				if (dpad == 5) {
					// In trial mode, any level above 1 opens the buy dialog (menu 6) instead of
					// loading. Focus stays 2 here, so that dialog starts on buy_butt[2].
					if (ChallengeLevel > 1 && isOnAppTrial != 0) {
						menu_sound.Play ();
						
						ShowButts (buy_butt, true);
						menu_id = 6;
					} else if (ChallengeLevel <= ChallengePassed) {
						menu_sound.Play ();
						// The level is stored through SetLevel, and the progress values are
						// written to PlayerPrefs before scene 2 is loaded. menu_id 100 matches no
						// branch in this method, so further input is ignored here.
						SetLevel (challengelist.levels [ChallengeLevel]);
						PlayerPrefs.SetInt ("Replay", 0);
						PlayerPrefs.SetInt ("ChallengeLevel", ChallengeLevel);
						PlayerPrefs.SetInt ("ChallengePassed", ChallengePassed);
						Application.LoadLevel (2);
						menu_id = 100;
					} else {
						neg_sound.Play ();
						Vector3 v = challenge_butt[8].localScale;
						v.x = 0.18f;
						challenge_butt[8].localScale = v;
						v = challenge_butt[8].localScale;
						v.y = 0.29f;
						challenge_butt[8].localScale = v;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					ShowButts (challenge_butt, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					menu_id = 0;
					focus_index = 0;
				}
				if (dpad == 3) {
					menu_sound.Play ();
					focus_index = 1;
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				}
				challenge_butt[1].guiTexture.color = cs1;
				challenge_butt[2].guiTexture.color = cl1;	
				challenge_butt[4].guiTexture.color = cs1;
				challenge_butt[5].guiTexture.color = cs1;
				challenge_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				challenge_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
			}
		} else if (menu_id == 11) {	// ======= Select Car =======
			
			
			// Car select. Focus 0 is the car carousel, highlighting car_butt[3] and [4]. Focus 1
			// and 2 are car_butt[1] and [2]. A car is locked while cars_unlock[car_id] is greater
			// than ChallengePassed.
			if (focus_index == 0) {
				if (dpad == 5) {
					// Confirming a locked car sets the challenge_butt[8] scale, plays the negative
					// sound and opens the unlock notice (menu 14). Focus is kept, so closing the
					// notice returns to the same item.
					if (cars_unlock[car_id] > ChallengePassed ) {
						neg_sound.Play ();
						Vector3 v1 = challenge_butt[8].localScale;
						v1.x = 0.18f;
						challenge_butt[8].localScale = v1;
						v1 = challenge_butt[8].localScale;
						v1.y = 0.29f;
						challenge_butt[8].localScale = v1;
						ShowButts (unlock_butt, true);
						menu_id = 14;
					} else {
						menu_sound.Play ();
						GoTracks ();
						focus_index = 0;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					ShowButts (car_butt, false);
					ShowButts (main_butt, true);
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					// Leaving car select resets the camera to Euler (3, 350, 0) and field of view
					// 35. Focus 1 is restored so main_butt[1], the entry that led here, is
					// highlighted.
					transform.localEulerAngles = new Vector3 (3, 350, 0);
					transform.camera.fov = 35;
					menu_id = 0;
					focus_index = 1;
				} else {
					if (dpad == 3) {
						menu_sound.Play ();
						// The current model is destroyed before the next one is created, so only
						// one car instance exists. The old dot goes back to dot_tex[0], the new
						// index comes from CircleIndex with Cars.Length, and the new dot gets
						// dot_tex[1].
						Destroy (mycar.gameObject);
						dot_arr[car_id].GetComponent<GUITexture> ().texture = dot_tex[0];
						car_id = CircleIndex (car_id - 1, Cars.Length);
						dot_arr[car_id].GetComponent<GUITexture> ().texture = dot_tex[1];
						InstanCar (car_id);
						// Shows the challenge_butt[8] overlay only while the newly selected car is
						// locked.
						if (cars_unlock[car_id] > ChallengePassed) challenge_butt[8].GetComponent<GUITexture> ().enabled = true;
						else challenge_butt[8].GetComponent<GUITexture> ().enabled = false;
					} else if (dpad == 4) {
						menu_sound.Play ();
						Destroy (mycar.gameObject);
						dot_arr[car_id].GetComponent<GUITexture> ().texture = dot_tex[0];
						car_id = CircleIndex (car_id + 1, Cars.Length);
						dot_arr[car_id].GetComponent<GUITexture> ().texture = dot_tex[1];
						InstanCar (car_id);
						if (cars_unlock[car_id] > ChallengePassed) challenge_butt[8].GetComponent<GUITexture> ().enabled = true;
						else challenge_butt[8].GetComponent<GUITexture> ().enabled = false;
					} else if (dpad == 2) {
						menu_sound.Play ();
						focus_index = 2;
					}
					car_butt[1].guiTexture.color = cs1;
					car_butt[2].guiTexture.color = cs1;	
					car_butt[3].guiTexture.color = cl1;
					car_butt[4].guiTexture.color = cl1;	
					car_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					car_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				}
				
			} else if (focus_index == 1) {
				if (dpad == 5 || dpad == 6) {
					menu_sound.Play ();
					ShowButts (car_butt, false);
					ShowButts (main_butt, true);
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					transform.localEulerAngles = new Vector3 (3, 350, 0);
					transform.camera.fov = 35;
					menu_id = 0;
					focus_index = 1;
				} else {
					if (dpad == 4) {
						menu_sound.Play ();
						focus_index = 2;
					} else if (dpad == 1) {
						menu_sound.Play ();
						focus_index = 0;
					}
					car_butt[1].guiTexture.color = cl1;
					car_butt[2].guiTexture.color = cs1;	
					car_butt[3].guiTexture.color = cs1;
					car_butt[4].guiTexture.color = cs1;	
					car_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					car_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				}
				
			} else if (focus_index == 2) {
				if (dpad == 5) {
					// The lock test is repeated here because focus can reach this entry by moving
					// down from the carousel, without passing the confirm check on focus 0.
					if (cars_unlock[car_id] > ChallengePassed ) {
						neg_sound.Play ();
						Vector3 v2 = challenge_butt[8].localScale;
						v2.x = 0.18f;
						challenge_butt[8].localScale = v2;
						v2 = challenge_butt[8].localScale;
						v2.y = 0.29f;
						challenge_butt[8].localScale = v2;
						ShowButts (unlock_butt, true);
						menu_id = 14;
					} else {
						menu_sound.Play ();
						GoTracks ();
						focus_index = 0;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					ShowButts (car_butt, false);
					ShowButts (main_butt, true);
					for (id=0;id<dot_arr.Length;id++) Destroy (dot_arr[id].gameObject);
					transform.localEulerAngles = new Vector3 (3, 350, 0);
					transform.camera.fov = 35;
					menu_id = 0;
					focus_index = 1;
				} else {
					if (dpad == 3) {
						menu_sound.Play ();
						focus_index = 1;
					} else if (dpad == 1) {
						menu_sound.Play ();
						focus_index = 0;
					}
					car_butt[1].guiTexture.color = cs1;
					car_butt[2].guiTexture.color = cl1;	
					car_butt[3].guiTexture.color = cs1;
					car_butt[4].guiTexture.color = cs1;	
					car_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					car_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				}
			}
		} else if (menu_id == 12) {	// ======= Select Track =======
			
			
			// Track select. Focus 0 is the track carousel, highlighting track_butt[4] and [5].
			// Focus 1–3 are track_butt[1..3]. Down from the carousel goes to 3, and left/right
			// move between 1, 3 and 2. A track is locked while tracks_unlock[track_id] is greater
			// than ChallengePassed.
			if (focus_index == 0) {
				if (dpad == 5) {
					if (tracks_unlock[track_id] > ChallengePassed ) {
						neg_sound.Play ();
						Vector3 v3 = challenge_butt[8].localScale;
						v3.x = 0.18f;
						challenge_butt[8].localScale = v3;
						v3 = challenge_butt[8].localScale;
						v3.y = 0.29f;
						challenge_butt[8].localScale = v3;
						ShowButts (unlock_butt, true);
						menu_id = 15;
					} else {
						menu_sound.Play ();
						// Confirming an unlocked track only moves focus to entry 2. Starting the
						// race needs a second confirm there.
						focus_index = 2;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					GoBackCars ();
					focus_index = 0;
				} else {
					if (dpad == 3) {
						menu_sound.Play ();
						TracksLeft ();
					} else if (dpad == 4) {
						menu_sound.Play ();
						TracksRight ();
					} else if (dpad == 2) {
						menu_sound.Play ();
						focus_index = 3;
					}
					track_butt[1].guiTexture.color = cs1;
					track_butt[2].guiTexture.color = cs1;	
					track_butt[3].guiTexture.color = cs1;
					track_butt[4].guiTexture.color = cl1;	
					track_butt[5].guiTexture.color = cl1;
					track_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[3].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				}
				
			} else if (focus_index == 1) {
				if (dpad == 5 || dpad == 6) {
					menu_sound.Play ();
					GoBackCars ();
					focus_index = 0;
				} else {
					if (dpad == 4) {
						menu_sound.Play ();
						focus_index = 3;
					} else if (dpad == 1) {
						menu_sound.Play ();
						focus_index = 0;
					}
					track_butt[1].guiTexture.color = cl1;
					track_butt[2].guiTexture.color = cs1;	
					track_butt[3].guiTexture.color = cs1;
					track_butt[4].guiTexture.color = cs1;	
					track_butt[5].guiTexture.color = cs1;
					track_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					track_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[3].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				}
				
			} else if (focus_index == 2) {
				if (dpad == 5) {
					// Entries 2 and 3 repeat the lock test because they can be reached by
					// direction moves alone.
					if (tracks_unlock[track_id] > ChallengePassed ) {
						neg_sound.Play ();
						Vector3 v4 = challenge_butt[8].localScale;
						v4.x = 0.18f;
						challenge_butt[8].localScale = v4;
						v4 = challenge_butt[8].localScale;
						v4.y = 0.29f;
						challenge_butt[8].localScale = v4;
						ShowButts (unlock_butt, true);
						menu_id = 15;
					} else {
						menu_sound.Play ();
						GoStartSingle ();
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					GoBackCars ();
					focus_index = 0;
				} else {
					if (dpad == 3) {
						menu_sound.Play ();
						focus_index = 3;
					} else if (dpad == 1) {
						menu_sound.Play ();
						focus_index = 0;
					}
					track_butt[1].guiTexture.color = cs1;
					track_butt[2].guiTexture.color = cl1;	
					track_butt[3].guiTexture.color = cs1;
					track_butt[4].guiTexture.color = cs1;	
					track_butt[5].guiTexture.color = cs1;
					track_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					track_butt[3].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
				}
			} else if (focus_index == 3) {
				if (dpad == 5) {
					if (tracks_unlock[track_id] > ChallengePassed ) {
						neg_sound.Play ();
						Vector3 v5 = challenge_butt[8].localScale;
						v5.x = 0.18f;
						challenge_butt[8].localScale = v5;
						v5 = challenge_butt[8].localScale;
						v5.y = 0.29f;
						challenge_butt[8].localScale = v5;
						ShowButts (unlock_butt, true);
						menu_id = 15;
					} else {
						menu_sound.Play ();
						ShowButts (track_butt, false);
						ShowButts (setup_butt, true);
						// The dots are only disabled, not destroyed, so the track screen can show
						// them again when setup is left.
						for (id=0;id<dot_arr.Length;id++) dot_arr[id].GetComponent<GUITexture> ().enabled = false;
						menu_id = 13;
						focus_index = 0;
					}
				} else if (dpad == 6) {
					menu_sound.Play ();
					GoBackCars ();
					focus_index = 0;
				} else {
					if (dpad == 3) {
						menu_sound.Play ();
						focus_index = 1;
					} else if (dpad == 4) {
						menu_sound.Play ();
						focus_index = 2;
					} else if (dpad == 1) {
						menu_sound.Play ();
						focus_index = 0;
					}
					track_butt[1].guiTexture.color = cs1;
					track_butt[2].guiTexture.color = cs1;	
					track_butt[3].guiTexture.color = cl1;
					track_butt[4].guiTexture.color = cs1;	
					track_butt[5].guiTexture.color = cs1;
					track_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					track_butt[3].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				}
			}
		} else if (menu_id == 13) {	// ======= Setup Race =======
			// Setup race. Rows 0–3 are laps, player speed, car count and AI speed, highlighted
			// through setup_butt[7..10]. Focus 4 and 5 are setup_butt[1] and [2]. All are reset to
			// idle first.
			setup_butt[1].guiTexture.color = cs1;
			setup_butt[2].guiTexture.color = cs1;
			setup_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			setup_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			
			for (id=7;id<11;id++) setup_butt[id].guiTexture.color = cs1;
			
			// B button
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (setup_butt, false);
				ShowButts (track_butt, true);
				for (id=0;id<dot_arr.Length;id++) dot_arr[id].GetComponent<GUITexture> ().enabled = true;
				// On return to track select, track_butt[7] is refreshed from GameLaps so it shows
				// any change made here. The lock overlay is also recomputed for the current track.
				track_butt[7].GetComponent<GUIText> ().text = GameLaps.ToString();
				if (tracks_unlock[track_id] > ChallengePassed) challenge_butt[8].GetComponent<GUITexture> ().enabled = true;
				else challenge_butt[8].GetComponent<GUITexture> ().enabled = false;
				menu_id = 12;
				focus_index = 3;
			} else {
				// Row navigation. Confirm on any row jumps to focus 5 and returns, so the same
				// confirm cannot also start the race this call. Up is clamped at 0, and moving
				// down from row 3 skips 4 straight to 5.
				if (focus_index >= 0 && focus_index <= 3) {
					setup_butt[focus_index + 7].guiTexture.color = cl1;
					if (dpad == 5) {		// A button
						menu_sound.Play ();
						focus_index = 5;
						return;
					}else if (dpad == 1) {
						menu_sound.Play ();
						focus_index--;
					} else if (dpad == 2) {
						menu_sound.Play ();
						focus_index++;
					}
					// Example: focus 3 plus down becomes 4, then 5. The chain below then runs with
					// focus 5 and dpad 2, which only highlights setup_butt[2] in the same call.
					if (focus_index < 0) focus_index = 0;
					// There are not Game Speed when playing race
					if (focus_index == 4) focus_index = 5;
					
				}
				
				if (focus_index == 0) {		// Laps setting
					if (dpad == 3) {
						menu_sound.Play ();
						GameLaps--;
						// Laps are held between 1 and 100, and setup_butt[3] shows the value.
						if (GameLaps < 1) GameLaps = 1;
						setup_butt[3].GetComponent<GUIText> ().text = GameLaps.ToString();
					} else if (dpad == 4) {
						menu_sound.Play ();
						GameLaps++;
						if (GameLaps > 100) GameLaps = 100;
						setup_butt[3].GetComponent<GUIText> ().text = GameLaps.ToString();
					}
				} else if (focus_index == 1) {		// Player speed setting
					if (dpad == 3) {
						menu_sound.Play ();
						SpeedP--;
						// SpeedP is clamped to 0–3, and AI speed below to 0–2. Both index
						// setup_speed, so these limits must stay within that array.
						if (SpeedP < 0) SpeedP = 0;
						setup_butt[5].GetComponent<GUITexture> ().texture = setup_speed[SpeedP];
					} else if (dpad == 4) {
						menu_sound.Play ();
						SpeedP++;
						if (SpeedP > 3) SpeedP = 3;
						setup_butt[5].GetComponent<GUITexture> ().texture = setup_speed[SpeedP];
					}
				} else if (focus_index == 2) {		// Car amount setting
					if (dpad == 3) {
						menu_sound.Play ();
						CarCount--;
						// Example: CarCount 4 is shown as "3", and CarCount 1 as "0".
						if (CarCount < 1) CarCount = 1;
						// CarCount is arround 1 to 4, but Car+1 is arround 0 to 3
						setup_butt[4].GetComponent<GUIText> ().text = (CarCount-1).ToString();
					} else if (dpad == 4) {
						menu_sound.Play ();
						CarCount++;
						if (CarCount > 4) CarCount = 4;
						// CarCount is arround 1 to 4, but Car+1 is arround 0 to 3
						setup_butt[4].GetComponent<GUIText> ().text = (CarCount-1).ToString();
					}
				} else if (focus_index == 3) {		// Speed A.I setting
					if (dpad == 3) {
						menu_sound.Play ();
						SpeedAI--;
						if (SpeedAI < 0) SpeedAI = 0;
						setup_butt[6].GetComponent<GUITexture> ().texture = setup_speed[SpeedAI];
					} else if (dpad == 4) {
						menu_sound.Play ();
						SpeedAI++;
						if (SpeedAI > 2) SpeedAI = 2;
						setup_butt[6].GetComponent<GUITexture> ().texture = setup_speed[SpeedAI];
					}
				} else if (focus_index == 4) {		// Back button
					if (dpad == 5) {
						menu_sound.Play ();
						ShowButts (setup_butt, false);
						ShowButts (track_butt, true);
						for (id=0;id<dot_arr.Length;id++) dot_arr[id].GetComponent<GUITexture> ().enabled = true;
						track_butt[7].GetComponent<GUIText> ().text = GameLaps.ToString();
						if (tracks_unlock[track_id] > ChallengePassed) challenge_butt[8].GetComponent<GUITexture> ().enabled = true;
						else challenge_butt[8].GetComponent<GUITexture> ().enabled = false;
						menu_id = 12;
						focus_index = 3;
					} else {
						if (dpad == 4) {
							menu_sound.Play ();
							focus_index = 5;
						} else if (dpad == 1) {
							menu_sound.Play ();
							focus_index = 3;
						}
						setup_butt[1].guiTexture.color = cl1;
						setup_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					}
				} else if (focus_index == 5) {		// start button
					if (dpad == 5) {
						menu_sound.Play ();
						GoStartSingle();
					} else {
						if (dpad == 3) {
							menu_sound.Play ();
							focus_index = 4;
						} else if (dpad == 1) {
							menu_sound.Play ();
							focus_index = 3;
						}
						setup_butt[2].guiTexture.color = cl1;
						setup_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					}
				}
			}
			
		} else if (menu_id == 14) {		// ======= Unlock Car =======
			// Unlock notices 14 and 15 close on confirm or back and return to car select (11) or
			// track select (12). focus_index is left untouched.
			if (dpad == 5 || dpad == 6) {
				menu_sound.Play ();
				ShowButts (unlock_butt, false);
				menu_id = 11;
			} else {
				unlock_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				unlock_butt[1].guiTexture.color = cl1;
			}
			
		} else if (menu_id == 15) {		// ======= Unlock Track =======
			if (dpad == 5 || dpad == 6) {
				menu_sound.Play ();
				ShowButts (unlock_butt, false);
				menu_id = 12;
			} else {
				unlock_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				unlock_butt[1].guiTexture.color = cl1;
			}
		} else if (menu_id == 29) {		// ======= Unlock Car =======
			// Notices 29 and 30 hide their own group and re-enable challenge_butt[1], [2], [4] and
			// [5]. menu_id 28 and 29 are not handled in this method.
			if (dpad == 5 || dpad == 6) {
				menu_sound.Play ();
				ShowButts (unlockcar_butt, false);
				challenge_butt[1].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[2].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[4].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[5].GetComponent<GUITexture> ().enabled = true;
				menu_id = 28;
			} else {
				unlockcar_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				unlockcar_butt[1].guiTexture.color = cl1;
			}
			
		} else if (menu_id == 30) {		// ======= Unlock Track =======
			if (dpad == 5 || dpad == 6) {
				menu_sound.Play ();
				ShowButts (unlocktrk_butt, false);
				challenge_butt[1].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[2].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[4].GetComponent<GUITexture> ().enabled = true;
				challenge_butt[5].GetComponent<GUITexture> ().enabled = true;
				// If the car notice's texture is still enabled, control returns to it (29).
				// Otherwise it goes to 28.
				menu_id = unlockcar_butt[1].GetComponent<GUITexture> ().enabled ? 29 : 28;
			} else {
				unlocktrk_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				unlocktrk_butt[1].guiTexture.color = cl1;
			}
		} else if (menu_id == 31) {		// ==== Options  Menu A ====
			// Options page A. Focus 0 is the tab header, 1 is control scheme, 2 is the back button
			// and 3 is auto transmit. Back from any focus saves with SaveOptions, rebuilds the
			// main menu and refocuses main entry 2.
			options_buttA[0].guiTexture.color = cs1;
			options_buttA[1].guiTexture.color = cs1;	
			options_buttA[3].guiTexture.color = cs1;
			options_buttA[4].guiTexture.color = cs1;	
			options_buttA[7].guiTexture.color = cs1;
			options_buttA[8].guiTexture.color = cs1;	
			options_buttA[9].guiTexture.color = cs1;
			options_buttA[10].guiTexture.color = cs1;	
			options_buttA[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			options_buttA[7].transform.localScale = new Vector3 (0.09f, 0.15f, 1);
			
			// B button
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (options_buttA, false);
				ShowButts (main_butt, true);
				if (isOnAppTrial != 0) ShowButts (trial_butt, true);
				InstanCar (car_id);
				SaveOptions ();
				menu_id = 0;
				focus_index = 2;
			} else if (focus_index == 0) {
				options_buttA[0].guiTexture.color = cl1;
				// Left and right on the header switch tabs: A goes left to C and right to B. The
				// header texture is set to the target page's option_menu image before this page is
				// hidden.
				if (dpad == 3) {
					menu_sound.Play ();
					options_buttA[0].GetComponent<GUITexture> ().texture = option_menu[2];
					ShowButts (options_buttA, false);
					ShowButts (options_buttC, true);
					menu_id = 33;
				} else if (dpad == 4) {
					menu_sound.Play ();
					options_buttA[0].GetComponent<GUITexture> ().texture = option_menu[1];
					ShowButts (options_buttA, false);
					ShowButts (options_buttB, true);
					menu_id = 32;
				} else if (dpad == 2 || dpad == 5) {
					menu_sound.Play ();
					focus_index = 1;
				}
			} else if (focus_index == 1) {		// Control Scheme
				options_buttA[3].guiTexture.color = cl1;
				options_buttA[4].guiTexture.color = cl1;	
				if (dpad == 3) {
					menu_sound.Play ();
					// ControlMode cycles through control_menu.Length entries through CircleIndex.
					// The label (options_buttA[5]) and the picture (options_buttA[6]) are updated
					// from matching arrays.
					ControlMode = CircleIndex (ControlMode - 1, control_menu.Length);
					options_buttA[5].GetComponent<GUITexture> ().texture = control_menu[ControlMode];
					options_buttA[6].GetComponent<GUITexture> ().texture = control_tex[ControlMode];
					// While ControlMode is 1, the auto-transmit box is always drawn checked,
					// whatever ControlAuto holds.
					if (ControlMode == 1) options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[1];		// Tilt Pedals
					else options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[ControlAuto];		// AUTO TRANSMIT
				} else if (dpad == 4) {
					menu_sound.Play ();
					ControlMode = CircleIndex (ControlMode + 1, control_menu.Length);
					options_buttA[5].GetComponent<GUITexture> ().texture = control_menu[ControlMode];
					options_buttA[6].GetComponent<GUITexture> ().texture = control_tex[ControlMode];
					if (ControlMode == 1) options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[1];		// Tilt Pedals
					else options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[ControlAuto];		// AUTO TRANSMIT
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 3;
				} else if (dpad == 5) {
					// Confirm depends on the scheme. Mode 3 opens the gamepad mapping screen (34)
					// at item 1. Mode 0 opens the tilt screen (36). Any other mode just moves
					// focus to back.
					if (ControlMode == 3) {
						menu_sound.Play ();
						ShowButts (options_buttA, false);
						ShowButts (gamepad_butt, true);
						menu_id = 34;
						focus_index = 1;
					} else if (ControlMode == 0) {	// Tilt Car: Set Tilt Square Position
						menu_sound.Play ();
						Vector3 v3t = tilt_butt[2].position;
						// The slider knob x is anchor x − 0.26 + value × 0.52. Value 0 sits 0.26
						// left of tilt_butt[1], 0.5 sits on it, and 1 sits 0.26 right of it.
						v3t.x = tilt_butt[1].position.x - 0.26f + Control_tiltSen * 0.52f;
						tilt_butt[2].position = v3t;
						ShowButts (options_buttA, false);
						ShowButts (tilt_butt, true);
						menu_id = 36;
						focus_index = 0;
					} else {
						menu_sound.Play ();
						focus_index = 2;
					}
				}
			} else if (focus_index == 3) {		// Auto Transmit
				options_buttA[7].guiTexture.color = cl1;
				options_buttA[9].guiTexture.color = cl1;
				options_buttA[7].transform.localScale = new Vector3 (0.099f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 3) {
					menu_sound.Play ();
					focus_index = 2;
				} else if (dpad == 5) {
					menu_sound.Play ();
					// Toggles between 0 and 1. Any non-zero value is treated as on and becomes 0.
					if (ControlAuto != 0) {
						ControlAuto = 0;
						options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[0];
					} else {
						ControlAuto = 1;
						options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[1];
					}
					// Tilt Pedals can not use Auto
					if (ControlMode == 1) options_buttA[7].GetComponent<GUITexture> ().texture = check_tex[1];
				}
			} else if (focus_index == 4) {		// Safe Car Control
				options_buttA[8].guiTexture.color = cl1;
				options_buttA[10].guiTexture.color = cl1;
				options_buttA[8].transform.localScale = new Vector3 (0.099f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 1;
				} else if (dpad == 3) {
					menu_sound.Play ();
					focus_index = 3;
				} else if (dpad == 5) {
					menu_sound.Play ();
					if (ControlHide != 0) {
						ControlHide = 0;
						options_buttA[8].GetComponent<GUITexture> ().texture = check_tex[0];
					} else {
						ControlHide = 1;
						options_buttA[8].GetComponent<GUITexture> ().texture = check_tex[1];
					}
				}
			} else if (focus_index == 2) {		// Back Button
				options_buttA[1].guiTexture.color = cl1;
				options_buttA[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 4) {
					menu_sound.Play ();
					focus_index = 3;
				} else if (dpad == 5) {
					menu_sound.Play ();
					ShowButts (options_buttA, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					SaveOptions ();
					menu_id = 0;
					focus_index = 2;
				}
				
			}
		} else if (menu_id == 32) {		// ==== Options Menu B ====
			// Options page B. Focus 0 is the header, where left goes to A and right goes to C.
			// Focus 1 cycles CameraMode through camera_menu.Length entries. Focus 2 saves and
			// returns to the main menu.
			options_buttB[0].guiTexture.color = cs1;
			options_buttB[1].guiTexture.color = cs1;	
			options_buttB[3].guiTexture.color = cs1;
			options_buttB[4].guiTexture.color = cs1;	
			options_buttB[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			
			// B button
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (options_buttB, false);
				ShowButts (main_butt, true);
				if (isOnAppTrial != 0) ShowButts (trial_butt, true);
				InstanCar (car_id);
				SaveOptions ();
				menu_id = 0;
				focus_index = 2;
			} else if (focus_index == 0) {
				options_buttB[0].guiTexture.color = cl1;
				if (dpad == 3) {
					menu_sound.Play ();
					options_buttB[0].GetComponent<GUITexture> ().texture = option_menu[0];
					ShowButts (options_buttB, false);
					ShowButts (options_buttA, true);
					menu_id = 31;
				} else if (dpad == 4) {
					menu_sound.Play ();
					options_buttB[0].GetComponent<GUITexture> ().texture = option_menu[2];
					ShowButts (options_buttB, false);
					ShowButts (options_buttC, true);
					menu_id = 33;
				} else if (dpad == 2 || dpad == 5) {
					menu_sound.Play ();
					focus_index = 1;
				}
			} else if (focus_index == 1) {		// Camera Quality
				options_buttB[3].guiTexture.color = cl1;
				options_buttB[4].guiTexture.color = cl1;	
				if (dpad == 3) {
					menu_sound.Play ();
					CameraMode = CircleIndex (CameraMode - 1, camera_menu.Length);
					options_buttB[2].GetComponent<GUITexture> ().texture = camera_menu[CameraMode];
					options_buttB[5].GetComponent<GUITexture> ().texture = camera_tex[CameraMode];
				} else if (dpad == 4) {
					menu_sound.Play ();
					CameraMode = CircleIndex (CameraMode + 1, camera_menu.Length);
					options_buttB[2].GetComponent<GUITexture> ().texture = camera_menu[CameraMode];
					options_buttB[5].GetComponent<GUITexture> ().texture = camera_tex[CameraMode];
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 2 || dpad == 5) {
					menu_sound.Play ();
					focus_index = 2;
				}
				
			} else if (focus_index == 2) {		// Back Button
				options_buttB[1].guiTexture.color = cl1;
				options_buttB[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 1;
				} else if (dpad == 5) {
					menu_sound.Play ();
					ShowButts (options_buttB, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					SaveOptions ();
					menu_id = 0;
					focus_index = 2;
				}
				
			}
		} else if (menu_id == 33) {		// ==== Options Menu C ====
			// Options page C. Focus 0 is the header, where left goes to B and right goes to A.
			// Focus 3 and 4 are volume sliders, 5 and 6 are checkboxes, and 2 is back. Slider and
			// checkbox knobs are reset to their idle sizes first.
			options_buttC[0].guiTexture.color = cs1;
			options_buttC[1].guiTexture.color = cs1;	
			options_buttC[3].guiTexture.color = cs1;
			options_buttC[4].guiTexture.color = cs1;	
			options_buttC[5].guiTexture.color = cs1;
			options_buttC[6].guiTexture.color = cs1;	
			options_buttC[7].guiTexture.color = cs1;
			options_buttC[9].guiTexture.color = cs1;	
			options_buttC[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			options_buttC[3].transform.localScale = new Vector3 (0.045f, 0.15f, 1);
			options_buttC[4].transform.localScale = new Vector3 (0.045f, 0.15f, 1);
			options_buttC[5].transform.localScale = new Vector3 (0.09f, 0.15f, 1);
			options_buttC[6].transform.localScale = new Vector3 (0.09f, 0.15f, 1);
			
			// B button
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (options_buttC, false);
				ShowButts (main_butt, true);
				if (isOnAppTrial != 0) ShowButts (trial_butt, true);
				InstanCar (car_id);
				SaveOptions ();
				menu_id = 0;
				focus_index = 2;
			} else if (focus_index == 0) {
				options_buttC[0].guiTexture.color = cl1;
				if (dpad == 3) {
					menu_sound.Play ();
					options_buttC[0].GetComponent<GUITexture> ().texture = option_menu[1];
					ShowButts (options_buttC, false);
					ShowButts (options_buttB, true);
					menu_id = 32;
				} else if (dpad == 4) {
					menu_sound.Play ();
					options_buttC[0].GetComponent<GUITexture> ().texture = option_menu[0];
					ShowButts (options_buttC, false);
					ShowButts (options_buttA, true);
					menu_id = 31;
				} else if (dpad == 2 || dpad == 5) {
					menu_sound.Play ();
					focus_index = 3;
				}
			} else if (focus_index == 3) {		// Sound Volume
				options_buttC[3].guiTexture.color = cl1;
				options_buttC[3].transform.localScale = new Vector3 (0.0495f, 0.165f, 1);
				if (dpad == 3) {
					// Volume moves in steps of 0.05 with no click sound. The clamps hold it to 0–1
					// even where repeated float steps land slightly off a multiple of 0.05.
					// Example: 1.0 plus right gives 1.05, which is clamped back to 1.
					volume_sfx -= 0.05f;
					if (volume_sfx < 0) volume_sfx = 0;
					Vector3 v3s = options_buttC[3].position;
					v3s.x = options_buttC[2].position.x - 0.26f + volume_sfx * 0.52f;
					options_buttC[3].position = v3s;
					// The effects volume is applied at once to menu_sound, neg_sound and
					// stamp_sound, so the change is audible immediately.
					menu_sound.volume = volume_sfx;
					neg_sound.volume = volume_sfx;
					stamp_sound.volume = volume_sfx;
				} else if (dpad == 4) {
					volume_sfx += 0.05f;
					if (volume_sfx > 1) volume_sfx = 1;
					Vector3 v3s = options_buttC[3].position;
					v3s.x = options_buttC[2].position.x - 0.26f + volume_sfx * 0.52f;
					options_buttC[3].position = v3s;
					menu_sound.volume = volume_sfx;
					neg_sound.volume = volume_sfx;
					stamp_sound.volume = volume_sfx;
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 4;
				} else if (dpad == 5) {
					menu_sound.Play ();
					focus_index = 2;
				}
			} else if (focus_index == 4) {		// Music Volume
				options_buttC[4].guiTexture.color = cl1;
				options_buttC[4].transform.localScale = new Vector3 (0.0495f, 0.165f, 1);
				if (dpad == 3) {
					volume_music -= 0.05f;
					if (volume_music < 0) volume_music = 0;
					Vector3 v3m = options_buttC[4].position;
					v3m.x = options_buttC[2].position.x - 0.26f + volume_music * 0.52f;
					options_buttC[4].position = v3m;
					menu_music.volume = volume_music;
				} else if (dpad == 4) {
					volume_music += 0.05f;
					if (volume_music > 1) volume_music = 1;
					Vector3 v3m = options_buttC[4].position;
					v3m.x = options_buttC[2].position.x - 0.26f + volume_music * 0.52f;
					options_buttC[4].position = v3m;
					// The music slider drives only menu_music, using the same 0.52-wide mapping
					// around options_buttC[2] as the effects slider.
					menu_music.volume = volume_music;
				} else if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 3;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 5;
				} else if (dpad == 5) {
					menu_sound.Play ();
					focus_index = 2;
				}
			} else if (focus_index == 5) {		// Boost Night/Moon Lights
				options_buttC[5].guiTexture.color = cl1;
				options_buttC[7].guiTexture.color = cl1;
				options_buttC[5].transform.localScale = new Vector3 (0.099f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 4;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 6;
				} else if (dpad == 3) {
					menu_sound.Play ();
					focus_index = 2;
				} else if (dpad == 5) {
					menu_sound.Play ();
					// Toggles InGameMenuFlag between 0 and 1 and shows the matching check_tex
					// image.
					if (InGameMenuFlag != 0) {
						InGameMenuFlag = 0;
						options_buttC[5].GetComponent<GUITexture> ().texture = check_tex[0];
					} else {
						InGameMenuFlag = 1;
						options_buttC[5].GetComponent<GUITexture> ().texture = check_tex[1];
					}
				}
			} else if (focus_index == 6) {		// Simple/Realistic Rev
				options_buttC[6].guiTexture.color = cl1;
				options_buttC[9].guiTexture.color = cl1;
				options_buttC[6].transform.localScale = new Vector3 (0.099f, 0.165f, 1);
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 5;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 2;
				} else if (dpad == 3) {
					menu_sound.Play ();
					focus_index = 2;
				} else if (dpad == 5) {
					menu_sound.Play ();
					if (RpmDisplay != 0) {
						RpmDisplay = 0;
						options_buttC[6].GetComponent<GUITexture> ().texture = check_tex[0];
					} else {
						RpmDisplay = 1;
						options_buttC[6].GetComponent<GUITexture> ().texture = check_tex[1];
					}
				}
			} else if (focus_index == 2) {		// Back Button
				options_buttC[1].guiTexture.color = cl1;
				options_buttC[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				// From back, both up and right return to the last checkbox (focus 6).
				if (dpad == 1 || dpad == 4) {
					menu_sound.Play ();
					focus_index = 6;
				} else if (dpad == 5) {
					menu_sound.Play ();
					ShowButts (options_buttC, false);
					ShowButts (main_butt, true);
					if (isOnAppTrial != 0) ShowButts (trial_butt, true);
					InstanCar (car_id);
					SaveOptions ();
					menu_id = 0;
					focus_index = 2;
				}
				
			}
		} else if (menu_id == 34) {
			
			// B button
			for (id=0;id<8;id++) {
				gamepad_butt[id].guiTexture.color = cs1;
				gamepad_butt[id].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			}
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (gamepad_butt, false);
				ShowButts (options_buttA, true);
				menu_id = 31;
				focus_index = 1;
			} else if (focus_index == 0) {
				gamepad_butt[0].guiTexture.color = cl1;
				gamepad_butt[0].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				// Up from back goes to the bottom of the first column (item 4).
				if (dpad == 1) {
					menu_sound.Play ();
					focus_index = 4;
				} else if (dpad == 5) {
					menu_sound.Play ();
					ShowButts (gamepad_butt, false);
					ShowButts (options_buttA, true);
					menu_id = 31;
					focus_index = 1;
				}
			} else if (focus_index >= 1 && focus_index <= 7) {
				gamepad_butt[focus_index].guiTexture.color = cl1;
				gamepad_butt[focus_index].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				if (dpad == 1) {
					// Up is blocked at the top of each column (1 and 5), and down from the bottom
					// of either column (4 or 7) goes to back. Left and right move across columns
					// by 4, for example 6 goes to 2 and 2 goes to 6. Item 4 has no right-hand
					// partner, so right does nothing there.
					if (focus_index == 1 || focus_index == 5) menu_sound.Play ();
					else {
						menu_sound.Play ();
						focus_index--;
					}
				} else if (dpad == 2) {
					if (focus_index == 4 || focus_index == 7) {
						menu_sound.Play ();
						focus_index = 0;
					} else {
						menu_sound.Play ();
						focus_index++;
					}
				} else if (dpad == 3) {
					if (focus_index >= 5 && focus_index <= 7) {
						menu_sound.Play ();
						focus_index -= 4;
					} else menu_sound.Play ();
				} else if (dpad == 4) {
					if (focus_index >= 1 && focus_index <= 3) {
						menu_sound.Play ();
						focus_index += 4;
					} else menu_sound.Play ();
				} else if (dpad == 5) {
					menu_sound.Play ();
					// Confirm records the chosen item in Control_index, calls GetInit and switches
					// to menu 35, which is not handled in this method.
					ShowButts (gamepadset_butt, true);
					GetInit ();
					Control_index = focus_index;
					// Make sure we do not need resendind double keypress
					dpad = 0;
					// With the latch cleared, the next call treats any still-held input as a fresh
					// event.
					dpad_pressed = false;
					menu_id = 35;
				}
			}
		} else if (menu_id == 36) {		// ==== Options Menu D ====
			
			// B button
			tilt_butt[0].guiTexture.color = cs1;
			tilt_butt[2].guiTexture.color = cs1;	
			tilt_butt[0].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
			tilt_butt[2].transform.localScale = new Vector3 (0.045f, 0.15f, 1);
			if (dpad == 6) {
				menu_sound.Play ();
				ShowButts (tilt_butt, false);
				ShowButts (options_buttA, true);
				menu_id = 31;
				focus_index = 1;
			} else if (focus_index == 0) {
				tilt_butt[2].guiTexture.color = cl1;
				tilt_butt[2].transform.localScale = new Vector3 (0.0495f, 0.165f, 1);
				if (dpad == 3) {
					Control_tiltSen -= 0.05f;
					if (Control_tiltSen < 0) Control_tiltSen = 0;
					Vector3 v3t = tilt_butt[2].position;
					v3t.x = tilt_butt[1].position.x - 0.26f + Control_tiltSen * 0.52f;
					tilt_butt[2].position = v3t;
				} else if (dpad == 4) {
					Control_tiltSen += 0.05f;
					if (Control_tiltSen > 1) Control_tiltSen = 1;
					Vector3 v3t = tilt_butt[2].position;
					v3t.x = tilt_butt[1].position.x - 0.26f + Control_tiltSen * 0.52f;
					tilt_butt[2].position = v3t;
				} else if (dpad == 2) {
					menu_sound.Play ();
					focus_index = 1;
				} else if (dpad == 5) {
					menu_sound.Play ();
					focus_index = 1;
				}
			} else if (focus_index == 1) {
				tilt_butt[0].guiTexture.color = cl1;
				tilt_butt[0].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				if (dpad == 1 || dpad == 4) {
					menu_sound.Play ();
					focus_index = 0;
				} else if (dpad == 5) {
					menu_sound.Play ();
					ShowButts (tilt_butt, false);
					ShowButts (options_buttA, true);
					menu_id = 31;
					focus_index = 1;
				}
			}
		} else if (menu_id == 4) {		// ======= Quit =======
			// Quit dialog. Focus 1 quits the application and focus 2 cancels back to main entry 4.
			// Back always cancels. Left and right are clamped to 1–2, and the highlight is redrawn
			// each call.
			if ((dpad == 5 && focus_index == 2) || dpad == 6) {
				menu_sound.Play ();
				ShowButts (quit_butt, false);
				menu_id = 0;
				focus_index = 4;
			} else {
				if (dpad == 5 && focus_index == 1) {
					menu_sound.Play ();
					Application.Quit ();
				}
				if (dpad == 3) {
					focus_index --;
					menu_sound.Play ();
				} else if (dpad == 4) {
					focus_index ++;
					menu_sound.Play ();
				}
				// The clamp also fixes an entry focus outside 1–2. Entry from the main menu
				// already sets focus 2.
				if (focus_index < 1) focus_index = 1;
				if (focus_index > 2) focus_index = 2;
				if (focus_index == 1) {
					quit_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					quit_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					quit_butt[1].guiTexture.color = cl1;
					quit_butt[2].guiTexture.color = cs2;
				} else if (focus_index == 2) {
					quit_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					quit_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					quit_butt[1].guiTexture.color = cs2;
					quit_butt[2].guiTexture.color = cl1;
				}
			}
		} else if (menu_id == 5) {		// ======= About =======
			// About screen. Confirm or back hides the credits, resets credits_butt[1] to y = -0.8
			// and restores the main menu. Until then, credits_butt[2] pulses.
			if (dpad == 5 || dpad == 6) {
				menu_sound.Play ();
				ShowButts (credits_butt, false);
				Vector3 v3p = credits_butt[1].position;
				v3p.y = -0.8f;
				credits_butt[1].position = v3p;
				ShowButts (main_butt, true);
				if (isOnAppTrial != 0) ShowButts (trial_butt, true);
				menu_id = 0;
			} else {
				credits_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
				credits_butt[2].guiTexture.color = cl1;
			}
		} else if (menu_id == 6) {		// ======= Demo Over Code =======
			// Buy dialog opened from the challenge menu. Focus 1 sends "BuyGame" through
			// CALBEVIAGameFifo.SendMsg and quits. Focus 2 or back returns to the challenge menu at
			// focus 0.
			if ((dpad == 5 && focus_index == 2) || dpad == 6) {
				menu_sound.Play ();
				ShowButts (buy_butt, false);
				menu_id = 2;
				focus_index = 0;
			} else {
				if (dpad == 5 && focus_index == 1) {
					menu_sound.Play ();
					CALBEVIAGameFifo.SendMsg ("BuyGame", "1P");
					Application.Quit ();
				}
				if (dpad == 3) {
					focus_index --;
					menu_sound.Play ();
				} else if (dpad == 4) {
					focus_index ++;
					menu_sound.Play ();
				}
				if (focus_index < 1) focus_index = 1;
				if (focus_index > 2) focus_index = 2;
				if (focus_index == 1) {
					buy_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					buy_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					buy_butt[1].guiTexture.color = cl1;
					buy_butt[2].guiTexture.color = cs2;
				} else if (focus_index == 2) {
					buy_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					buy_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					buy_butt[1].guiTexture.color = cs2;
					buy_butt[2].guiTexture.color = cl1;
				}
			}
		} else if (menu_id == 61) {		// ======= Demo Over Code =======
			// Buy dialog opened from the main menu. It behaves like menu 6 except that cancel
			// returns to the main menu at focus 0.
			if ((dpad == 5 && focus_index == 2) || dpad == 6) {
				menu_sound.Play ();
				ShowButts (buy_butt, false);
				menu_id = 0;
				focus_index = 0;
			} else {
				if (dpad == 5 && focus_index == 1) {
					menu_sound.Play ();
					CALBEVIAGameFifo.SendMsg ("BuyGame", "1P");
					Application.Quit ();
				}
				if (dpad == 3) {
					focus_index --;
					menu_sound.Play ();
				} else if (dpad == 4) {
					focus_index ++;
					menu_sound.Play ();
				}
				// Entry from the main menu leaves focus at 0, so the first call clamps it to 1 and
				// highlights buy_butt[1].
				if (focus_index < 1) focus_index = 1;
				if (focus_index > 2) focus_index = 2;
				if (focus_index == 1) {
					buy_butt[1].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					buy_butt[2].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					buy_butt[1].guiTexture.color = cl1;
					buy_butt[2].guiTexture.color = cs2;
				} else if (focus_index == 2) {
					buy_butt[1].transform.localScale = new Vector3 (0.36f, 0.15f, 1);
					buy_butt[2].transform.localScale = new Vector3 (0.396f, 0.165f, 1);
					buy_butt[1].guiTexture.color = cs2;
					buy_butt[2].guiTexture.color = cl1;
				}
			}
		}
	}
}
