public partial class menus : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Unity calls this once per frame, and it works as a state machine keyed on menu_id. Each
    /// frame at most one branch of the if/else chain below handles input for the current screen. A
    /// screen changes by assigning menu_id, so the new screen's handler first runs on the next
    /// frame. A value with no branch here, such as 100 after a race is launched, leaves only the
    /// car spin and the DpadControl call active.
    /// </summary>
    public virtual void Update() {
        // Menu Controls Section
        int a = 0;
        // Rotate with a bare vector turns the car by car_rotate degrees about its local up axis on
        // each frame, so the spin speed depends on frame rate. The screens below only change
        // car_rotate and never rotate the car themselves. The null check covers screens where
        // mycar has been destroyed, such as the options tabs and the track screen.
        if (mycar != null)
           mycar.transform.Rotate(UnityEngine.Vector3.up * car_rotate);

        //یک منو اصلی
        if (menu_id == 0) {
            // The main menu sets the idle spin to 0.15 degrees per frame on every frame it is
            // shown. This also drops any spin left over from dragging the car on the car screen.
            car_rotate = 0.15f;
            // main_butt[1] opens car selection (state 11). When isOnAppTrial is non-zero it opens
            // the purchase prompt in state 61 instead, and that prompt returns here rather than to
            // the car screen.
            if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[1]).Contains(UnityEngine.Input.mousePosition)) {
                if((isOnAppTrial) != 0){
                    menu_sound.Play();
                    ShowButts(buy_butt,true);
                    // State 61 is the main-menu copy of the purchase prompt; state 6 is the copy
                    // reached from the challenge list. They differ only in the state they return
                    // to.
                    menu_id = 61;
                }else{
                    menu_sound.Play();
                    ShowButts(main_butt, false);
                    ShowButts(trial_butt, false);
                    ShowButts(car_butt, true);
                    // The selection dots are built for the car list here, so dot_arr has
                    // Cars.Length entries and is indexed by car_id on the car screen. Each screen
                    // that needs dots for a different count destroys the old instances and builds
                    // a new array.
                    dot_arr = new UnityEngine.Transform[Cars.Length];
                    for (a = 0; (a < Cars.Length); a++) {
                        // Dots sit at y 0.19, spaced 0.05 apart and centred on x 0.5, using x =
                        // 0.5 - 0.025*(n-1) + 0.05*a. With 5 items they land at 0.40, 0.45, 0.50,
                        // 0.55 and 0.60, and the same formula is used for the track dots.
                        dot_arr[a] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(select_dot, new UnityEngine.Vector3(0.5f - (0.025f * (Cars.Length - 1)) + (a * 0.05f), 0.19f, 0), UnityEngine.Quaternion.identity)));
                    }
                    ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                    // The car screen tilts the camera to 6 degrees and narrows the field of view
                    // to 32. The Back path in state 11 restores 3, 350, 0 and 35.
                    transform.localEulerAngles = new UnityEngine.Vector3(6, 0, 0);
                    transform.camera.fov = 32;
                    // A car is locked while the number of challenges it needs, cars_unlock[car_id],
                    // exceeds ChallengePassed. The lock icon challenge_butt[8] is shared by the
                    // car, track and challenge screens.
                    if ((cars_unlock[car_id] > ChallengePassed)) {
                        ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    }
                    else {
                        ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    }
                    // State 11 is the car screen. From there, state 12 is the track screen and
                    // state 13 the race setup, and the Back buttons walk the same chain in
                    // reverse.
                    menu_id = 11;
                }
            }
            else if (isOnAppTrial != 0 && UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(trial_butt[0]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // The purchase request is handed to CALBEVIAGameFifo with the same two arguments
                // used in states 6 and 61. The application then quits at once rather than waiting
                // for any reply.
                CALBEVIAGameFifo.SendMsg("BuyGame", "1P");
                UnityEngine.Application.Quit();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[0]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // This branch does no screen setup and no menu_id change of its own. Whatever the
                // challenge list needs is left to GoChallenge.
                GoChallenge();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(main_butt, false);
                ShowButts(trial_butt, false);
                ShowButts(options_buttA, true);
                // The preview car is destroyed on entering options. Every exit from the three
                // option tabs back to the main menu (states 31, 32 and 33) calls InstanCar again.
                // The controller and tilt sub-screens return to state 31, so they need no car.
                UnityEngine.Object.Destroy(mycar.gameObject);
                ((UnityEngine.GUITexture)(options_buttA[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[0];
                ((UnityEngine.GUITexture)(options_buttA[2].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_menu[CameraMode];
                // In control mode 1 the automatic checkbox options_buttA[7] is always drawn as
                // checked, whatever ControlAuto holds. State 31 applies the same rule after every
                // mode change or click on the box.
                if ((ControlMode == 1)) {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
                else {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[ControlAuto];
                }
                ((UnityEngine.GUITexture)(options_buttA[8].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[ControlHide];
                ((UnityEngine.GUITexture)(options_buttB[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_tex[CameraMode];
                ((UnityEngine.GUITexture)(options_buttA[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_menu[ControlMode];
                ((UnityEngine.GUITexture)(options_buttA[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_tex[ControlMode];
                // Each volume knob is placed from its stored 0..1 volume on a track 0.52 wide,
                // centred on options_buttC[2]. State 33 uses the inverse formula. With a centre of
                // 0.5 and a volume of 0.25, the knob sits at 0.5 - 0.26 + 0.13 = 0.37.
                SetPositionX(options_buttC[3], (options_buttC[2].position.x - 0.26f) + (volume_sfx * 0.52f));
                SetPositionX(options_buttC[4], (options_buttC[2].position.x - 0.26f) + (volume_music * 0.52f));
                ((UnityEngine.GUITexture)(options_buttC[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[InGameMenuFlag];
                ((UnityEngine.GUITexture)(options_buttC[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[RpmDisplay];
                // The options have three tabs, states 31, 32 and 33. Each tab switches to the
                // others through options_tab and sets the header texture from option_menu for the
                // tab being opened.
                menu_id = 31;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[3]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(main_butt, false);
                ShowButts(trial_butt, false);
                // The credits text is reset to y -0.8 before it is shown, and state 5 then scrolls
                // it upward from there. The same reset is done whenever credits are opened or
                // closed.
                SetPositionY(credits_butt[1], -0.8f);
                ShowButts(credits_butt, true);
                // State 5 also returns to the main menu by itself once the scroll passes its end,
                // with no input needed.
                menu_id = 5;
            }
            else if (((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[4]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))) {
                menu_sound.Play();
                ShowButts(quit_butt, true);
                // The quit buttons are shown over the main menu without hiding main_butt. Only
                // menu_id stops the main-menu handler from reacting.
                menu_id = 4;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(main_butt[5]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // Opens an external page through the operating system and stays in the main menu.
                UnityEngine.Application.OpenURL("https://social.example/racegame");
            }
        }

        //2. منو چالنج
        else if (menu_id == 2) {
            // Back or Escape from the challenge list destroys the per-level dots and brings back
            // main_butt, plus trial_butt in trial mode. It then rebuilds the preview car from
            // car_id.
            if (((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(challenge_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))) {
                menu_sound.Play();
                for (a = 0; (a < dot_arr.Length); a++) {
                    UnityEngine.Object.Destroy(dot_arr[a].gameObject);
                }
                ShowButts(challenge_butt, false);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                // InstanCar builds the main-menu car from car_id, which the challenge list itself
                // never changes.
                InstanCar(car_id);
                menu_id = 0;
                // focus_index is set to 0 when leaving the challenge list but to 1 when leaving
                // the car screen.
                focus_index = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(challenge_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                // In trial mode only challenge indices 0 and 1 can start. Higher ones open the
                // purchase prompt in state 6, which returns to this list.
                if (ChallengeLevel > 1 && isOnAppTrial != 0) {
                    menu_sound.Play();
                    ShowButts(buy_butt,true);
                    menu_id = 6;
                } else if ((ChallengeLevel > ChallengePassed)) {
                    neg_sound.Play();
                    // The lock icon is enlarged to 0.18 by 0.29 as feedback. The last else of this
                    // state shrinks it back to 0.16 by 0.2667 on the next frame without a click,
                    // so here the pulse lasts one frame.
                    SetLocalScale(challenge_butt[8], 0.18f, 0.29f);
                }
                else {
                    menu_sound.Play();
                    // The chosen level is handed to SetLevel, and progress is written to
                    // PlayerPrefs before scene 2 loads. Replay 0 and the real ChallengeLevel mark
                    // a challenge run, while a single race writes -1 for ChallengeLevel.
                    SetLevel(challengelist.levels[ChallengeLevel]);
                    UnityEngine.PlayerPrefs.SetInt("Replay", 0);
                    UnityEngine.PlayerPrefs.SetInt("ChallengeLevel", ChallengeLevel);
                    UnityEngine.PlayerPrefs.SetInt("ChallengePassed", ChallengePassed);
                    UnityEngine.Application.LoadLevel(2);
                    // State 100 has no branch in this method, so no more menu input is handled
                    // after the race is launched.
                    menu_id = 100;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(challenge_butt[4]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(challenge_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[1];
                // The pressed left-arrow texture stays on while state 26 runs the slide. It is
                // reset by this state's last else once the slide hands control back to state 2.
                menu_sound.Play();
                ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                // The dot of the level being left is first reset to dot_tex[0], then given
                // dot_tex[2] if that level is below ChallengePassed. The newly selected level's
                // dot gets dot_tex[1] right after the index changes.
                if ((ChallengeLevel < ChallengePassed)) {
                    ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[2];
                }
                // The result of CircleIndex directly indexes dot_arr and challengelist.levels, so
                // it must stay within 0..levels.Length-1. The counter text is one-based, so index
                // 2 of 12 levels reads 3/12.
                ChallengeLevel = CircleIndex((ChallengeLevel - 1),(challengelist.levels.Length));
                ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                ((UnityEngine.GUIText)(challenge_butt[3].GetComponent(typeof(UnityEngine.GUIText)))).text = (((ChallengeLevel + 1) + "/") + challengelist.levels.Length);
                ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
                ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).texture = race_type[challengelist.levels[ChallengeLevel].game_type];
                // challenge_butt[13] is shown only for levels already passed, that is, with an
                // index below ChallengePassed.
                if ((ChallengeLevel < ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                // A locked level, with an index above ChallengePassed, blanks the lap count and
                // hides the car, race type and challenge_butt[14] images. The level at exactly
                // ChallengePassed is open and shows them all.
                if ((ChallengeLevel > ChallengePassed)) {
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                // A copy of the track picture is spawned off-screen at x -0.3. State 26 slides it
                // in from the left while track_butt[6] slides out to the right. With slide_count
                // 10, the slide lasts 11 frames, because it ends when the count drops below zero.
                track_inst = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(track_butt[6], new UnityEngine.Vector3(-0.3f, 0.51f, 0), UnityEngine.Quaternion.identity)));
                ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                // The countdown here only drives the slide states. State 28 uses the same field
                // with much larger values.
                slide_count = 10;
                // For a locked level, the lock icon is shown and the incoming copy is given
                // Tracks_menu_dark in place of the level's track picture.
                if (ChallengeLevel > ChallengePassed) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                // State 26 animates the slide and hands control back to state 2 when it ends, so
                // no list input is read during the 11 frames.
                menu_id = 26;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(challenge_butt[5]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(challenge_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[1];
                // The right arrow mirrors the left arrow step for step, except for where the
                // picture copy starts and which slide state follows.
                menu_sound.Play();
                ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                if ((ChallengeLevel < ChallengePassed)) {
                    ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[2];
                }
                // The index wraps forward through CircleIndex and must likewise stay inside
                // levels.Length, since the same arrays are indexed with it.
                ChallengeLevel = CircleIndex((ChallengeLevel + 1),(challengelist.levels.Length));
                ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                ((UnityEngine.GUIText)(challenge_butt[3].GetComponent(typeof(UnityEngine.GUIText)))).text = (((ChallengeLevel + 1) + "/") + challengelist.levels.Length);
                ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
                ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).texture = race_type[challengelist.levels[ChallengeLevel].game_type];
                if ((ChallengeLevel < ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                if ((ChallengeLevel > ChallengePassed)) {
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[14].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                // The copy starts at x 1.3, off the right edge. State 27 then moves the old
                // picture out to -0.35 on the left.
                track_inst = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(track_butt[6], new UnityEngine.Vector3(1.3f, 0.51f, 0), UnityEngine.Quaternion.identity)));
                ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                // The same 11-frame countdown as the left arrow is used.
                slide_count = 10;
                if (ChallengeLevel > ChallengePassed) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                // State 27 ends by returning to state 2, just like state 26.
                menu_id = 27;
            }
            else {
                ((UnityEngine.GUITexture)(challenge_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[0];
                ((UnityEngine.GUITexture)(challenge_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[0];
                // On frames with no click, both arrows go back to their normal texture and the
                // lock icon to its normal size.
                SetLocalScale(challenge_butt[8], 0.16f, 0.2667f);
            }
        }

        //مولفه منو اتومبیل
        else if (menu_id == 11) {
            // Dragging inside car_drag spins the preview car, while clicks on the buttons below
            // are handled in the same frame.
            if (UnityEngine.Input.GetMouseButtonDown(0)) {
                // Setting lastx on the press frame makes the first delta zero. A touch that lands
                // far from the last pointer position therefore does not make the car jump.
                lastx = UnityEngine.Input.mousePosition.x;
            }
            if (UnityEngine.Input.GetMouseButton(0) && ButtRect(car_drag).Contains(UnityEngine.Input.mousePosition)) {
                // While dragging, the spin eases 80 percent of the way each frame toward -0.2
                // degrees per pixel of horizontal movement. From the idle 0.15, a 10 pixel move to
                // the right targets -2, giving 0.15 + 0.8*(-2.15) = -1.57.
                car_rotate = (car_rotate + (0.8f * (((-0.2f) * (UnityEngine.Input.mousePosition.x - lastx)) - car_rotate)));
            }
            else {
                // Without a drag, the spin eases 10 percent per frame back toward the idle 0.15,
                // so -1.57 becomes -1.398 on the next frame.
                car_rotate = (car_rotate + (0.1f * (0.15f - car_rotate)));
            }
            // lastx is refreshed every frame, so the delta above is the movement since the
            // previous frame, not since the press.
            lastx = UnityEngine.Input.mousePosition.x;
            // Back or Escape destroys the car dots and restores the main-menu camera angle and
            // field of view. The preview car is kept for the main menu.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(car_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(car_butt, false);
                ShowButts(main_butt, true);
                for (a = 0; (a < dot_arr.Length); a++) {
                    UnityEngine.Object.Destroy(dot_arr[a].gameObject);
                }
                transform.localEulerAngles = new UnityEngine.Vector3(3, 350, 0);
                transform.camera.fov = 35;
                menu_id = 0;
                // focus_index 1 is the value used when arriving back on the main menu from the car
                // screen.
                focus_index = 1;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(car_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                // Next on a locked car enlarges the lock icon and opens the popup in state 14,
                // which returns here. The icon stays enlarged until this state's last else runs
                // again.
                if ((cars_unlock[car_id] > ChallengePassed)) {
                    neg_sound.Play();
                    SetLocalScale(challenge_butt[8], 0.18f, 0.29f);
                    ShowButts(unlock_butt, true);
                    menu_id = 14;
                }
                else {
                    menu_sound.Play();
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                    ShowButts(car_butt, false);
                    ShowButts(track_butt, true);
                    // The preview car is removed while the track screen is up. Back in state 12
                    // rebuilds it with InstanCar.
                    UnityEngine.Object.Destroy(mycar.gameObject);
                    for (a = 0; (a < dot_arr.Length); a++) {
                        UnityEngine.Object.Destroy(dot_arr[a].gameObject);
                    }
                    // dot_arr is resized to the track count, so every later index into it uses
                    // track_id, not car_id.
                    dot_arr = new UnityEngine.Transform[Tracks_menu.Length];
                    for (a = 0; (a < Tracks_menu.Length); a++) {
                        dot_arr[a] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(select_dot, new UnityEngine.Vector3(0.5f - (0.025f * (Tracks_menu.Length - 1)) + (a * 0.05f), 0.19f, 0), UnityEngine.Quaternion.identity)));
                    }
                    ((UnityEngine.GUITexture)(dot_arr[track_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                    // Tracks use the same lock rule as cars, with tracks_unlock. A locked track
                    // shows the dark picture, blank lap text and hides track_butt[9].
                    if ((tracks_unlock[track_id] > ChallengePassed)) {
                        ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                        ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                        ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                        ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    }
                    else {
                        ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                        ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                        ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                        ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    }
                    // State 12 is the track screen.
                    menu_id = 12;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(car_butt[3]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(car_butt[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[1];
                menu_sound.Play();
                // The old car is destroyed before car_id changes, and InstanCar then builds the
                // newly selected one.
                UnityEngine.Object.Destroy(mycar.gameObject);
                ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                // car_id must stay within Cars.Length, because dot_arr has exactly that many
                // entries on this screen.
                car_id = CircleIndex((car_id - 1),Cars.Length);
                ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                InstanCar(car_id);
                // Browsing to a locked car only updates the lock icon. The lock is enforced only
                // when car_butt[2] is pressed.
                if ((cars_unlock[car_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(car_butt[4]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(car_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[1];
                menu_sound.Play();
                UnityEngine.Object.Destroy(mycar.gameObject);
                ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                // The right arrow repeats the left arrow's steps with the index moving forward.
                car_id = CircleIndex((car_id + 1),Cars.Length);
                ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                InstanCar(car_id);
                if ((cars_unlock[car_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
            }
            else {
                ((UnityEngine.GUITexture)(car_butt[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[0];
                ((UnityEngine.GUITexture)(car_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[0];
                SetLocalScale(challenge_butt[8], 0.16f, 0.2667f);
            }
        }
        //مولفه منو مسیر
        else if (menu_id == 12) {
            // Back or Escape returns to the car screen and rebuilds the preview car from car_id,
            // which the track screen never changes.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(track_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(track_butt, false);
                ShowButts(car_butt, true);
                for (a = 0; (a < dot_arr.Length); a++) {
                    UnityEngine.Object.Destroy(dot_arr[a].gameObject);
                }
                // The track dots are destroyed and the car dots rebuilt, so dot_arr matches
                // Cars.Length again before car_id indexes it.
                dot_arr = new UnityEngine.Transform[Cars.Length];
                for (a = 0; (a < Cars.Length); a++) {
                    dot_arr[a] = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(select_dot, new UnityEngine.Vector3(0.5f - (0.025f * (Cars.Length - 1)) + (a * 0.05f), 0.19f, 0), UnityEngine.Quaternion.identity)));
                }
                ((UnityEngine.GUITexture)(dot_arr[car_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                InstanCar(car_id);
                if ((cars_unlock[car_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                // The lock icon has already been recomputed for the car, so the car screen shows
                // the right state on its first frame.
                menu_id = 11;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(track_butt[3]).Contains(UnityEngine.Input.mousePosition)) {
                // track_butt[3] opens race setup in state 13, while track_butt[2] starts a race at
                // once with the current settings. Both refuse a locked track by opening popup
                // state 15.
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    neg_sound.Play();
                    SetLocalScale(challenge_butt[8], 0.18f, 0.29f);
                    ShowButts(unlock_butt, true);
                    menu_id = 15;
                }
                else {
                    menu_sound.Play();
                    ShowButts(track_butt, false);
                    ShowButts(setup_butt, true);
                    // The dots are hidden, not destroyed, while setup is shown, because Back to
                    // state 12 enables them again and the track screen still indexes them by
                    // track_id.
                    for (a = 0; (a < dot_arr.Length); a++) {
                        ((UnityEngine.GUITexture)(dot_arr[a].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    }
                    // State 13 keeps dot_arr sized for tracks, so track_id stays valid for it on
                    // return.
                    menu_id = 13;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(track_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    neg_sound.Play();
                    SetLocalScale(challenge_butt[8], 0.18f, 0.29f);
                    ShowButts(unlock_butt, true);
                    menu_id = 15;
                }
                else {
                    menu_sound.Play();
                    // The quick race is built in the shared single_level. It uses game_type 1, the
                    // current track and laps, and CarCount cars, and slot 0 holds the player's
                    // car.
                    single_level.game_type = 1;
                    single_level.track_id = track_id;
                    single_level.GameLaps = GameLaps;
                    single_level.CarCount = CarCount;
                    // The loop fills slots 0..CarCount-1 of car_id, car_speed and car_grid. Setup
                    // keeps CarCount within 1..4 whenever the player changes it.
                    for (a = 0; (a < CarCount); a++) {
                        if ((a == 0)) {
                            single_level.car_id[a] = car_id;
                            // SpeedP 0..3 maps to speed factors 0.5, 0.75, 1.0 and 1.25.
                            single_level.car_speed[a] = ((SpeedP * 0.25f) + 0.5f);
                        }
                        else {
                            // Opponents take the next car ids after the player's, so they differ
                            // from the player's car as long as Cars.Length is at least CarCount.
                            // For example, with 5 cars and car_id 3, opponents get 4, 0 and 1.
                            single_level.car_id[a] = CircleIndex((car_id + a),Cars.Length);
                            // SpeedAI 0..2 maps to 0.5, 0.75 and 1.0, and every opponent gets the
                            // same factor.
                            single_level.car_speed[a] = ((SpeedAI * 0.25f) + 0.5f);
                        }
                        // Grid offsets step by 3 and end at 0 for the last slot, so the player
                        // gets the most negative value. With 4 cars the offsets are -9, -6, -3 and
                        // 0, and a lone player gets 0.
                        single_level.car_grid[a] = ((a - CarCount + 1) * 3);
                    }
                    // SetLevel runs before the prefs are written and the scene loads.
                    // ChallengeLevel -1 marks this as a run outside the challenge list.
                    SetLevel(single_level);
                    UnityEngine.PlayerPrefs.SetInt("Replay", 0);
                    UnityEngine.PlayerPrefs.SetInt("ChallengeLevel", ((-1)));
                    UnityEngine.Application.LoadLevel(2);
                    menu_id = 100;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(track_butt[4]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(track_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[1];
                // Track browsing works like the challenge list. The arrow shows its pressed
                // texture and the dots update, then a new picture copy slides in through state 16
                // (left) or 17 (right).
                menu_sound.Play();
                ((UnityEngine.GUITexture)(dot_arr[track_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                // track_id must stay within Tracks_menu.Length, which is also the size of dot_arr
                // on this screen.
                track_id = CircleIndex((track_id - 1), Tracks_menu.Length);
                ((UnityEngine.GUITexture)(dot_arr[track_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                // The copy inherits the old track texture from track_butt[6], so the branch below
                // retextures it at once. menu_id is set before that, but the new value only takes
                // effect next frame.
                track_inst = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(track_butt[6], new UnityEngine.Vector3(-0.3f, 0.51f, 0), UnityEngine.Quaternion.identity)));
                slide_count = 10;
                // State 16 slides the old picture out to the right and returns to state 12 when
                // done.
                menu_id = 16;
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(track_butt[5]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(track_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[1];
                menu_sound.Play();
                ((UnityEngine.GUITexture)(dot_arr[track_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[0];
                track_id = CircleIndex((track_id + 1),Tracks_menu.Length);
                ((UnityEngine.GUITexture)(dot_arr[track_id].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                track_inst = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(track_butt[6], new UnityEngine.Vector3(1.3f, 0.51f, 0), UnityEngine.Quaternion.identity)));
                slide_count = 10;
                // State 17 slides the old picture out to the left instead.
                menu_id = 17;
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = "";
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                    ((UnityEngine.GUITexture)(track_butt[9].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
            }
            else {
                ((UnityEngine.GUITexture)(track_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[0];
                ((UnityEngine.GUITexture)(track_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[0];
                SetLocalScale(challenge_butt[8], 0.16f, 0.2667f);
            }
        }
        //13. مولفه منو setup
        else if (menu_id == 13) {
            // Back or Escape returns to the track screen. It re-enables the dots, shows the
            // possibly changed GameLaps and recomputes the lock icon for the track.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(setup_butt, false);
                ShowButts(track_butt, true);
                for (a = 0; (a < dot_arr.Length); a++) {
                    ((UnityEngine.GUITexture)(dot_arr[a].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                ((UnityEngine.GUIText)(track_butt[7].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
                if ((tracks_unlock[track_id] > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
                else {
                    ((UnityEngine.GUITexture)(challenge_butt[8].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                }
                menu_id = 12;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // This builds the same race as track_butt[2] in state 12, and the two builds must
                // be kept alike.
                single_level.game_type = 1;
                single_level.track_id = track_id;
                single_level.GameLaps = GameLaps;
                single_level.CarCount = CarCount;
                for (a = 0; (a < CarCount); a++) {
                    if ((a == 0)) {
                        single_level.car_id[a] = car_id;
                        single_level.car_speed[a] = ((SpeedP * 0.25f) + 0.5f);
                    }
                    else {
                        single_level.car_id[a] = CircleIndex((car_id + a),Cars.Length);
                        single_level.car_speed[a] = ((SpeedAI * 0.25f) + 0.5f);
                    }
                    single_level.car_grid[a] = ((a - CarCount + 1) * 3);
                }
                SetLevel(single_level);
                UnityEngine.PlayerPrefs.SetInt("Replay", 0);
                UnityEngine.PlayerPrefs.SetInt("ChallengeLevel", ((-1)));
                UnityEngine.Application.LoadLevel(2);
                // Launching from setup leaves the setup group visible and the dots hidden, since
                // the scene is about to change.
                menu_id = 100;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[0]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // Laps are clamped to 1..100, and the value is shown in setup_butt[3].
                GameLaps = GameLaps - 1;
                if ((GameLaps < 1)) {
                    GameLaps = 1;
                }
                ((UnityEngine.GUIText)(setup_butt[3].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[1]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                GameLaps = GameLaps + 1;
                if ((GameLaps > 100)) {
                    GameLaps = 100;
                }
                ((UnityEngine.GUIText)(setup_butt[3].GetComponent(typeof(UnityEngine.GUIText)))).text = GameLaps.ToString();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // SpeedP is clamped to 0..3, so setup_speed must hold at least four textures.
                SpeedP = SpeedP - 1;
                if ((SpeedP < 0)) {
                    SpeedP = 0;
                }
                ((UnityEngine.GUITexture)(setup_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = setup_speed[SpeedP];
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[3]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                SpeedP = SpeedP + 1;
                if ((SpeedP > 3)) {
                    SpeedP = 3;
                }
                ((UnityEngine.GUITexture)(setup_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = setup_speed[SpeedP];
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[4]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // CarCount is clamped to 1..4. The label shows CarCount - 1, the number of
                // opponents, so 4 cars reads 3.
                CarCount = CarCount - 1;
                if ((CarCount < 1)) {
                    CarCount = 1;
                }
                ((UnityEngine.GUIText)(setup_butt[4].GetComponent(typeof(UnityEngine.GUIText)))).text = (CarCount - 1).ToString();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[5]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                CarCount = CarCount + 1;
                if ((CarCount > 4)) {
                    CarCount = 4;
                }
                ((UnityEngine.GUIText)(setup_butt[4].GetComponent(typeof(UnityEngine.GUIText)))).text = (CarCount - 1).ToString();
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[6]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // SpeedAI is clamped to 0..2 and shares the setup_speed textures with the player's
                // setting.
                SpeedAI = SpeedAI - 1;
                if ((SpeedAI < 0)) {
                    SpeedAI = 0;
                }
                ((UnityEngine.GUITexture)(setup_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = setup_speed[SpeedAI];
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(setup_buttB[7]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                SpeedAI = SpeedAI + 1;
                if ((SpeedAI > 2)) {
                    SpeedAI = 2;
                }
                ((UnityEngine.GUITexture)(setup_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = setup_speed[SpeedAI];
            }
        }
        //مولفه منو لنوع خودرو باز نشده
        else if (menu_id == 14) {
            // Closing the locked-car popup returns to the car screen with nothing else changed.
            // The enlarged lock icon shrinks on the next frame without a click.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(unlock_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(unlock_butt, false);
                menu_id = 11;
            }
        }
        //مولفه منو لمسیر باز نشده
        else if (menu_id == 15) {
            // Closing the locked-track popup returns to the track screen in the same way.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(unlock_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(unlock_butt, false);
                menu_id = 12;
            }
        }
        else if (menu_id == 16) {
            // Each frame the incoming copy closes 43 percent of its gap to the centre at 0.501,
            // and the old picture moves 40 percent toward 1.35, off the right edge. From -0.3 the
            // copy has about 0.57^11, roughly 0.2 percent, of its gap left after the 11 frames.
            SetPositionX(track_inst, (track_inst.position.x + (0.43f * (0.501f - track_inst.position.x))));
            SetPositionX(track_butt[6], (track_butt[6].position.x + (0.4f * (1.35f - track_butt[6].position.x))));
            slide_count = (slide_count - 1);
            // After the last frame the copy is destroyed, and track_butt[6] gets the new texture
            // and snaps back to 0.501. The copy exists only for the animation.
            if ((slide_count < 0)) {
                UnityEngine.Object.Destroy(track_inst.gameObject);
                if(tracks_unlock[track_id] > ChallengePassed){
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                }else{
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                }
                SetPositionX(track_butt[6], 0.501f);
                menu_id = 12;
            }
        }
        else if (menu_id == 17) {
            SetPositionX(track_inst, (track_inst.position.x + (0.43f * (0.501f - track_inst.position.x))));
            // Mirror of state 16: the old picture heads for -0.35, off the left edge.
            SetPositionX(track_butt[6], (track_butt[6].position.x + (0.4f * ((-0.35f) - track_butt[6].position.x))));
            slide_count = (slide_count - 1);
            if ((slide_count < 0)) {
                UnityEngine.Object.Destroy(track_inst.gameObject);
                if(tracks_unlock[track_id] > ChallengePassed){
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                }else{
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[track_id];
                }
                SetPositionX(track_butt[6], 0.501f);
                menu_id = 12;
            }
        }
        else if (menu_id == 26) {
            // This is the same slide for the challenge list. The final texture follows
            // ChallengeLevel > ChallengePassed instead of tracks_unlock.
            SetPositionX(track_inst, (track_inst.position.x + (0.43f * (0.501f - track_inst.position.x))));
            SetPositionX(track_butt[6], (track_butt[6].position.x + (0.4f * (1.35f - track_butt[6].position.x))));
            slide_count = (slide_count - 1);
            if ((slide_count < 0)) {
                UnityEngine.Object.Destroy(track_inst.gameObject);
                if ((ChallengeLevel > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                }
                else {
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                }
                SetPositionX(track_butt[6], 0.501f);
                // Control returns to the challenge list, whose last else then resets the pressed
                // arrow.
                menu_id = 2;
            }
        }
        else if (menu_id == 27) {
            SetPositionX(track_inst, (track_inst.position.x + (0.43f * (0.501f - track_inst.position.x))));
            SetPositionX(track_butt[6], (track_butt[6].position.x + (0.4f * ((-0.35f) - track_butt[6].position.x))));
            slide_count = (slide_count - 1);
            if ((slide_count < 0)) {
                UnityEngine.Object.Destroy(track_inst.gameObject);
                if ((ChallengeLevel > ChallengePassed)) {
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu_dark;
                }
                else {
                    ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                }
                SetPositionX(track_butt[6], 0.501f);
                menu_id = 2;
            }
        }
        else if (menu_id == 28) {
            // State 28 is a timed sequence driven by slide_count, counting down once per frame.
            // The value it starts from is set outside this method.
            slide_count = (slide_count - 1);
            // At 60 the stamp challenge_butt[13] appears with its sound.
            if ((slide_count == 60)) {
                ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                stamp_sound.Play();
            }
            else if ((slide_count == 59)) {
                // Scale 0.35 and then 0.3 gives a one-frame overshoot before the stamp settles.
                SetLocalScale(challenge_butt[13], 0.35f, 0.35f);
            }
            else if ((slide_count == 58)) {
                SetLocalScale(challenge_butt[13], 0.3f, 0.3f);
            }
            else if ((slide_count == 31)) {
                // The unlock check uses equality, so only cars and tracks whose requirement equals
                // the new ChallengePassed pop up. Items unlocked by earlier passes are not
                // announced again. Leaving for state 29 or 30 pauses the countdown at 31. The
                // popups return to 28, which then continues from 30. When a car and a track unlock
                // together, the track popup shows over the car popup and hands over to it (29).
                for (a = 0; (a < cars_unlock.Length); a++) {
                    if ((cars_unlock[a] == ChallengePassed)) {
                        pos_sound.Play();
                        ShowButts(unlockcar_butt, true);
                        ((UnityEngine.GUITexture)(unlockcar_butt[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Cars_menu[a];
                        menu_id = 29;
                    }
                }
                for (a = 0; (a < tracks_unlock.Length); a++) {
                    if ((tracks_unlock[a] == ChallengePassed)) {
                        pos_sound.Play();
                        ShowButts(unlocktrk_butt, true);
                        ((UnityEngine.GUITexture)(unlocktrk_butt[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[a];
                        menu_id = 30;
                    }
                }
            }
            else if ((slide_count == 30)) {
                // When every level has been passed, the sequence ends with the credits instead of
                // advancing. The dots are destroyed, the preview car is rebuilt, and state 5 later
                // returns to the main menu.
                if ((ChallengePassed == challengelist.levels.Length)) {
                    menu_sound.Play();
                    for (a = 0; (a < dot_arr.Length); a++) {
                        UnityEngine.Object.Destroy(dot_arr[a].gameObject);
                    }
                    ShowButts(challenge_butt, false);
                    SetPositionY(credits_butt[1], -0.8f);
                    ShowButts(credits_butt, true);
                    InstanCar(car_id);
                    menu_id = 5;
                }
                else {
                    ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[2];
                    // Otherwise the passed level's dot is marked with dot_tex[2], and the list
                    // advances one level. The new level's picture copy is spawned at 1.3 for the
                    // slide that follows.
                    ChallengeLevel = CircleIndex((ChallengeLevel + 1),(challengelist.levels.Length));
                    ((UnityEngine.GUITexture)(dot_arr[ChallengeLevel].GetComponent(typeof(UnityEngine.GUITexture)))).texture = dot_tex[1];
                    ((UnityEngine.GUIText)(challenge_butt[3].GetComponent(typeof(UnityEngine.GUIText)))).text = (((ChallengeLevel + 1) + "/") + challengelist.levels.Length);
                    ((UnityEngine.GUITexture)(challenge_butt[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Cars_menu[challengelist.levels[ChallengeLevel].car_id[0]];
                    ((UnityEngine.GUIText)(challenge_butt[9].GetComponent(typeof(UnityEngine.GUIText)))).text = challengelist.levels[ChallengeLevel].GameLaps.ToString();
                    ((UnityEngine.GUITexture)(challenge_butt[10].GetComponent(typeof(UnityEngine.GUITexture)))).texture = race_type[challengelist.levels[ChallengeLevel].game_type];
                    if ((ChallengeLevel < ChallengePassed)) {
                        ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    }
                    else {
                        ((UnityEngine.GUITexture)(challenge_butt[13].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = false;
                    }
                    track_inst = ((UnityEngine.Transform)(UnityEngine.Object.Instantiate(track_butt[6], new UnityEngine.Vector3(1.3f, 0.51f, 0), UnityEngine.Quaternion.identity)));
                    ((UnityEngine.GUITexture)(track_inst.GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                }
            }
            else if ((slide_count < 30)) {
                // From 29 down to 1 the copy and the old picture slide at 20 percent per frame,
                // slower than the arrow slides.
                SetPositionX(track_inst, (track_inst.position.x + (0.2f * (0.501f - track_inst.position.x))));
                SetPositionX(track_butt[6], (track_butt[6].position.x + (0.2f * ((-0.35f) - track_butt[6].position.x))));
            }
            // At zero the copy is destroyed, track_butt[6] shows the new level's track at the
            // centre, and the challenge buttons reappear as the state returns to 2.
            if ((slide_count == 0)) {
                UnityEngine.Object.Destroy(track_inst.gameObject);
                ((UnityEngine.GUITexture)(track_butt[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = Tracks_menu[challengelist.levels[ChallengeLevel].track_id];
                SetPositionX(track_butt[6], 0.501f);
                menu_sound.Play();
                menu_id = 2;
                if ((menu_id == 2)) {
                    ((UnityEngine.GUITexture)(challenge_butt[1].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[2].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                    ((UnityEngine.GUITexture)(challenge_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                }
            }
        }
        else if (menu_id == 29) {
            // Closing the car-unlock popup brings the challenge buttons back and resumes state 28.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(unlockcar_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(unlockcar_butt, false);
                ((UnityEngine.GUITexture)(challenge_butt[1].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[2].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                // State 28 then continues its countdown from where it stopped.
                menu_id = 28;
            }
        }
        else if (menu_id == 30) {
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(unlocktrk_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(unlocktrk_butt, false);
                ((UnityEngine.GUITexture)(challenge_butt[1].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[2].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[4].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                ((UnityEngine.GUITexture)(challenge_butt[5].GetComponent(typeof(UnityEngine.GUITexture)))).enabled = true;
                // The enabled flag on the GUITexture of unlockcar_butt[1] is read as the record
                // that the car popup is still open.
                menu_id = (((UnityEngine.GUITexture)(unlockcar_butt[1].GetComponent(typeof(UnityEngine.GUITexture)))).enabled ? 29 : 28);
            }
        }
        else if (menu_id == 31) {
            // Leaving the options from this tab saves them with SaveOptions and rebuilds the
            // preview car.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(options_buttA, false);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                InstanCar(car_id);
                SaveOptions();
                menu_id = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[5]).Contains(UnityEngine.Input.mousePosition) && (ControlMode == 3)) {
                menu_sound.Play();
                ShowButts(options_buttA, false);
                ShowButts(gamepad_butt, true);
                menu_id = 34;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[5]).Contains(UnityEngine.Input.mousePosition) && (ControlMode == 0)) {
                menu_sound.Play();
                // The tilt knob is placed from Control_tiltSen, a 0..1 value, on the same
                // 0.52-wide track as the volume sliders, centred on tilt_butt[1].
                SetPositionX(tilt_butt[2], ((tilt_butt[1].position.x - 0.26f) + (Control_tiltSen * 0.52f)));
                ShowButts(options_buttA, false);
                ShowButts(tilt_butt, true);
                menu_id = 36;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[3]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(options_buttA[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[1];
                menu_sound.Play();
                // ControlMode indexes both control_menu and control_tex, so control_tex needs at
                // least control_menu.Length entries.
                ControlMode = CircleIndex((ControlMode - 1), control_menu.Length);
                ((UnityEngine.GUITexture)(options_buttA[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_menu[ControlMode];
                ((UnityEngine.GUITexture)(options_buttA[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_tex[ControlMode];
                if ((ControlMode == 1)) {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
                else {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[ControlAuto];
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[4]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(options_buttA[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[1];
                menu_sound.Play();
                ControlMode = CircleIndex((ControlMode + 1), control_menu.Length);
                ((UnityEngine.GUITexture)(options_buttA[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_menu[ControlMode];
                ((UnityEngine.GUITexture)(options_buttA[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = control_tex[ControlMode];
                if ((ControlMode == 1)) {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
                else {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[ControlAuto];
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[1]).Contains(UnityEngine.Input.mousePosition)) {
                // Switching tabs changes the header texture from option_menu and swaps the button
                // groups. No setting is saved until the options are left.
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttA[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[1];
                ShowButts(options_buttA, false);
                ShowButts(options_buttB, true);
                menu_id = 32;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttA[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[2];
                ShowButts(options_buttA, false);
                ShowButts(options_buttC, true);
                menu_id = 33;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[7]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // ControlAuto flips between 0 and 1 and selects the check_tex entry. In mode 1 the
                // box is redrawn as checked afterwards, so the click changes the stored value with
                // no visible change.
                if ((ControlAuto != 0)) {
                    ControlAuto = 0;
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[0];
                }
                else {
                    ControlAuto = 1;
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
                if ((ControlMode == 1)) {
                    ((UnityEngine.GUITexture)(options_buttA[7].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttA[8]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // ControlHide flips between 0 and 1 in the same way, with no mode override.
                if ((ControlHide != 0)) {
                    ControlHide = 0;
                    ((UnityEngine.GUITexture)(options_buttA[8].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[0];
                }
                else {
                    ControlHide = 1;
                    ((UnityEngine.GUITexture)(options_buttA[8].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
            }
            else {
                ((UnityEngine.GUITexture)(options_buttA[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[0];
                ((UnityEngine.GUITexture)(options_buttA[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[0];
            }
        }
        //32. مولفه منو دوربین
        else if (menu_id == 32) {
            // Leaving from the camera tab does the same as the other tabs: InstanCar, then
            // SaveOptions.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttB[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(options_buttB, false);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                InstanCar(car_id);
                SaveOptions();
                menu_id = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttB[3]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(options_buttB[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[1];
                menu_sound.Play();
                // CameraMode indexes both camera_menu and camera_tex, so both need at least
                // camera_menu.Length entries.
                CameraMode = CircleIndex((CameraMode - 1), camera_menu.Length);
                ((UnityEngine.GUITexture)(options_buttB[2].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_menu[CameraMode];
                ((UnityEngine.GUITexture)(options_buttB[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_tex[CameraMode];
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttB[4]).Contains(UnityEngine.Input.mousePosition)) {
                ((UnityEngine.GUITexture)(options_buttB[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[1];
                menu_sound.Play();
                CameraMode = CircleIndex((CameraMode + 1), camera_menu.Length);
                ((UnityEngine.GUITexture)(options_buttB[2].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_menu[CameraMode];
                ((UnityEngine.GUITexture)(options_buttB[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = camera_tex[CameraMode];
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[0]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttB[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[0];
                ShowButts(options_buttB, false);
                ShowButts(options_buttA, true);
                menu_id = 31;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttB[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[2];
                ShowButts(options_buttB, false);
                ShowButts(options_buttC, true);
                menu_id = 33;
            }
            else {
                ((UnityEngine.GUITexture)(options_buttB[3].GetComponent(typeof(UnityEngine.GUITexture)))).texture = left_butt_tex[0];
                ((UnityEngine.GUITexture)(options_buttB[4].GetComponent(typeof(UnityEngine.GUITexture)))).texture = right_butt_tex[0];
            }
        }
        //33. مولفه منو صدای
        else if (menu_id == 33) {
            // A knob moves only while the held pointer is inside its own rectangle. It follows the
            // pointer after the x is converted to a 0..1 screen fraction by dividing by
            // Screen.width.
            if (UnityEngine.Input.GetMouseButton(0) && ButtRect(options_buttC[3]).Contains(UnityEngine.Input.mousePosition)) {
                SetPositionX(options_buttC[3], (UnityEngine.Input.mousePosition.x / UnityEngine.Screen.width));
                // The knob is clamped to 0.26 either side of options_buttC[2], the centre of the
                // track.
                if ((options_buttC[3].position.x > (options_buttC[2].position.x + 0.26f))) {
                    SetPositionX(options_buttC[3], (options_buttC[2].position.x + 0.26f));
                }
                if ((options_buttC[3].position.x < (options_buttC[2].position.x - 0.26f))) {
                    SetPositionX(options_buttC[3], (options_buttC[2].position.x - 0.26f));
                }
                // The volume is (knob - centre + 0.26) / 0.52, which runs from 0 to 1. On a
                // 1280-pixel screen with the pointer at 800 and the centre at 0.5, that is (0.625
                // - 0.5 + 0.26) / 0.52, about 0.74.
                volume_sfx = ((options_buttC[3].position.x - options_buttC[2].position.x + 0.26f) / 0.52f);
                menu_sound.volume = volume_sfx;
                neg_sound.volume = volume_sfx;
                stamp_sound.volume = volume_sfx;
            }
            if (UnityEngine.Input.GetMouseButton(0) && ButtRect(options_buttC[4]).Contains(UnityEngine.Input.mousePosition)) {
                SetPositionX(options_buttC[4], (UnityEngine.Input.mousePosition.x / UnityEngine.Screen.width));
                if ((options_buttC[4].position.x > (options_buttC[2].position.x + 0.26f))) {
                    SetPositionX(options_buttC[4], (options_buttC[2].position.x + 0.26f));
                }
                if ((options_buttC[4].position.x < (options_buttC[2].position.x - 0.26f))) {
                    SetPositionX(options_buttC[4], (options_buttC[2].position.x - 0.26f));
                }
                volume_music = ((options_buttC[4].position.x - options_buttC[2].position.x + 0.26f) / 0.52f);
                // The music volume uses the same mapping and is applied to menu_music right away.
                menu_music.volume = volume_music;
            }
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttC[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(options_buttC, false);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                InstanCar(car_id);
                SaveOptions();
                menu_id = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[0]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttC[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[0];
                ShowButts(options_buttC, false);
                ShowButts(options_buttA, true);
                menu_id = 31;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_tab[1]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ((UnityEngine.GUITexture)(options_buttC[0].GetComponent(typeof(UnityEngine.GUITexture)))).texture = option_menu[1];
                ShowButts(options_buttC, false);
                ShowButts(options_buttB, true);
                menu_id = 32;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttC[5]).Contains(UnityEngine.Input.mousePosition)) {
                // InGameMenuFlag and RpmDisplay flip between 0 and 1 and select the check_tex
                // entry.
                menu_sound.Play();
                if ((InGameMenuFlag != 0)) {
                    InGameMenuFlag = 0;
                    ((UnityEngine.GUITexture)(options_buttC[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[0];
                }
                else {
                    InGameMenuFlag = 1;
                    ((UnityEngine.GUITexture)(options_buttC[5].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(options_buttC[6]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                if ((RpmDisplay != 0)) {
                    RpmDisplay = 0;
                    ((UnityEngine.GUITexture)(options_buttC[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[0];
                }
                else {
                    RpmDisplay = 1;
                    ((UnityEngine.GUITexture)(options_buttC[6].GetComponent(typeof(UnityEngine.GUITexture)))).texture = check_tex[1];
                }
            }
        }
        //34. مولفه منو کنترل های بازی
        else if (menu_id == 34) {
            // Back or Escape returns to the first options tab.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[0]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(gamepad_butt, false);
                ShowButts(options_buttA, true);
                menu_id = 31;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[1]).Contains(UnityEngine.Input.mousePosition)) {
                // Each of gamepad_butt[1] to [7] calls GetInit and opens the capture state 35 with
                // Control_index 1 to 7. That index picks the mapping slot that is filled there.
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 1;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 2;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[3]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 3;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[4]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 4;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[5]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 5;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[6]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 6;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepad_butt[7]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, true);
                menu_id = 35;
                GetInit();
                Control_index = 7;
            }
        }
        //35. مولفه منو تنظیم کنترل های بازی
        else if (menu_id == 35) {
            // dpad_pressed is set on every frame of the capture state, before DpadControl runs at
            // the end of Update.
            dpad_pressed = true;
            // GetControl is polled every frame. A return of zero is treated as no input yet, and
            // the state keeps waiting.
            int control_code = GetControl();
            // Cancelling is checked before the captured code, so on a frame with both, nothing is
            // stored.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(gamepadset_butt[1]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(gamepadset_butt, false);
                menu_id = 34;
            }
            else if ((control_code != 0)) {
                // The slots are 1 steerL, 2 steerR, 3 acc, 4 brake, 5 camera, 6 reset and 7 pause.
                // Any other index stores nothing but still closes the capture.
                if ((Control_index == 1)) {
                    Control_steerL = control_code;
                }
                else if ((Control_index == 2)) {
                    Control_steerR = control_code;
                }
                else if ((Control_index == 3)) {
                    Control_acc = control_code;
                }
                else if ((Control_index == 4)) {
                    Control_brake = control_code;
                }
                else if ((Control_index == 5)) {
                    Control_camera = control_code;
                }
                else if ((Control_index == 6)) {
                    Control_reset = control_code;
                }
                else if ((Control_index == 7)) {
                    Control_pause = control_code;
                }
                // After one code is stored, capture ends and control returns to the list of
                // controls.
                menu_sound.Play();
                ShowButts(gamepadset_butt, false);
                menu_id = 34;
            }
        }
        //36. مولفه منو حساسیت به کج کردن
        else if (menu_id == 36) {
            if (UnityEngine.Input.GetMouseButton(0) && ButtRect(tilt_butt[2]).Contains(UnityEngine.Input.mousePosition)) {
                SetPositionX(tilt_butt[2], (UnityEngine.Input.mousePosition.x / UnityEngine.Screen.width));
                if ((tilt_butt[2].position.x > (tilt_butt[1].position.x + 0.26f))) {
                    SetPositionX(tilt_butt[2], (tilt_butt[1].position.x + 0.26f));
                }
                if ((tilt_butt[2].position.x < (tilt_butt[1].position.x - 0.26f))) {
                    SetPositionX(tilt_butt[2], (tilt_butt[1].position.x - 0.26f));
                }
                // Control_tiltSen uses the same 0..1 knob mapping as the volumes, measured against
                // tilt_butt[1].
                Control_tiltSen = ((tilt_butt[2].position.x - tilt_butt[1].position.x + 0.26f) / 0.52f);
            }
            // Leaving the tilt screen returns to the first options tab. The value is saved only
            // when the options themselves are left.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(tilt_butt[0]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(tilt_butt, false);
                ShowButts(options_buttA, true);
                menu_id = 31;
            }
        }
        //منو4. خروج
        else if (menu_id == 4) {
            // quit_butt[2] or Escape cancels, and quit_butt[1] closes the application.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(quit_butt[2]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(quit_butt, false);
                menu_id = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(quit_butt[1]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                UnityEngine.Application.Quit();
            }
        }
        //منو5. اعتبارات
        else if (menu_id == 5) {
            // The credits rise 0.0025 per frame from -0.8 and pass 2.2 after 1200 frames, about 20
            // seconds at 60 frames per second.
            SetPositionY(credits_butt[1], credits_butt[1].position.y + 0.0025f);
            // The automatic return resets the scroll position so the next visit starts from the
            // bottom again.
            if ((credits_butt[1].position.y > 2.2f)) {
                ShowButts(credits_butt, false);
                SetPositionY(credits_butt[1], -0.8f);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                menu_id = 0;
            }
            // Back or Escape leaves early, with the same reset and the same return to the main
            // menu.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(credits_butt[2]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(credits_butt, false);
                SetPositionY(credits_butt[1], -0.8f);
                ShowButts(main_butt, true);
                if((isOnAppTrial) != 0){
                    ShowButts(trial_butt,true);
                }
                menu_id = 0;
            }
            else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(credits_butt[3]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                // Opens the application's store page through the operating system and stays on the
                // credits.
                UnityEngine.Application.OpenURL("market://details?id=com.example.racegame");
            }
        }
        //6. منو خرید
        else if( menu_id == 6){
            // Cancel returns to the challenge list. Buy hands the request to CALBEVIAGameFifo and
            // quits.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(buy_butt[2]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(buy_butt, false);
                menu_id = 2;
            }else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(buy_butt[1]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                CALBEVIAGameFifo.SendMsg("BuyGame", "1P");
                UnityEngine.Application.Quit ();
            }
        }
        //61. منو خرید
        else if( menu_id == 61){
            // This prompt cancels back to the main menu instead of the challenge list.
            if ((UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(buy_butt[2]).Contains(UnityEngine.Input.mousePosition)) || UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape)) {
                menu_sound.Play();
                ShowButts(buy_butt, false);
                menu_id = 0;
            }else if (UnityEngine.Input.GetMouseButtonUp(0) && ButtRect(buy_butt[1]).Contains(UnityEngine.Input.mousePosition)) {
                menu_sound.Play();
                CALBEVIAGameFifo.SendMsg("BuyGame", "1P");
                UnityEngine.Application.Quit ();
            }
        }
        // DpadControl runs after the menu state machine, on every frame while eldadex.isConnected
        // is true.
        if (eldadex.isConnected) DpadControl();

    }

    /// <summary>
    /// Transform.position returns a Vector3, a struct, so the helper edits a local copy and writes
    /// it back whole. y and z are kept.
    /// </summary>
    private static void SetPositionX(UnityEngine.Transform target, float x) {
        UnityEngine.Vector3 position = target.position;
        position.x = x;
        target.position = position;
    }

    /// <summary>
    /// Same pattern for the y coordinate, keeping x and z.
    /// </summary>
    private static void SetPositionY(UnityEngine.Transform target, float y) {
        UnityEngine.Vector3 position = target.position;
        position.y = y;
        target.position = position;
    }

    /// <summary>
    /// Same pattern for localScale: only x and y change, and z is kept.
    /// </summary>
    private static void SetLocalScale(UnityEngine.Transform target, float x, float y) {
        UnityEngine.Vector3 scale = target.localScale;
        scale.x = x;
        scale.y = y;
        target.localScale = scale;
    }
}
