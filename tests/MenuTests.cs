/*
 * Drives the menu level through a Game host and checks the log that each Run call prints. Level
 * seeds the host with key and value pairs, which some tests later read back through PlayerPrefs.
 * Run takes commands such as wait, tap, key, axis, drag and device. Shown picks one element's line
 * out of that log, and the tests treat a null from it as the element being hidden. Script fetches
 * a live script so a test can call menu methods or set fields directly. Some tests reload level 1
 * on the same host to check what carries over to the next start.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The menu level (level 1), driven by taps, keys and the remote as a player would.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// A saved car 1, two passed challenges and a music volume of 0.25 come back at start. The
    /// showroom shows car 1 at its turn angle with no Rigidbody, and its Controller and Car scripts
    /// are disabled.
    /// </summary>
    [Fact]
    public void StartRestoresProgressAndCarAndShowsTheShowroom()
    {
        using Game game = new Game().Level(1, "Car ID0", 1, "ChallengePassed", 2, "volume_music", 0.25f);
        string printed = game.Run("wait 1");
        Assert.Contains("sound: menu_music", printed);
        Assert.NotNull(Shown(printed, "trial_butt[0]"));
        Assert.Contains("car Car[1](Clone) turn 140.15", printed);
        GameObject car = GameObject.Find("Car[1](Clone)");
        Assert.Null(car.GetComponent(typeof(Rigidbody)));
        Assert.False(((Controller)car.GetComponent(typeof(Controller))).Enabled);
        Assert.False(((Car)car.GetComponent(typeof(Car))).Enabled);
        Assert.Equal("1", ((GUIText)GameObject.Find("setup_butt[4]").GetComponent(typeof(GUIText))).text);
        Assert.Equal(0.25f, Script<menus>().menu_music.volume);
        // With ChallengePassed at 2 the counter opens one past it, on challenge 3 of 4.
        Assert.Contains("\"3/4\"", Shown(game.Run("tap main_butt[0]"), "challenge_butt[3]"));
    }

    /// <summary>
    /// With awake_id 2 and IsPassed 0, the challenge screen opens at start in place of the main
    /// menu. Both keys are written back to 0, so the next start is a plain one.
    /// </summary>
    [Fact]
    public void RestartFromTheRaceOpensTheChallengesOnceAndClearsTheKeys()
    {
        using Game game = new Game().Level(1, "awake_id", 2, "IsPassed", 0, "ChallengePassed", 1);
        string printed = game.Run("wait 1");
        Assert.Contains("\"2/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.Null(Shown(printed, "main_butt[0]"));
        Assert.Equal(0, PlayerPrefs.GetInt("awake_id"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsPassed"));
    }

    [Fact]
    public void ChallengesByTapShowLocksSlideAndStartTheRace()
    {
        using Game game = new Game().Level(1);
        // With no saved progress the counter starts at 1/4.
        string printed = game.Run("wait 1", "tap main_butt[0]");
        Assert.Contains("\"1/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.Contains("\"2\"", Shown(printed, "challenge_butt[9]"));
        Assert.Contains("\"0\"", Shown(printed, "challenge_butt[11]"));
        Assert.Contains("[race_type[0]]", Shown(printed, "challenge_butt[10]"));
        Assert.Contains("[dot_tex[1]] at (0.455,", printed);

        // Sliding right reaches challenge 2 after 11 waits. It is locked, so its lock overlay
        // shows, the race type hides and the track art uses the dark texture with no slide clone
        // left over.
        printed = game.Run("tap challenge_butt[5]", "wait 11");
        Assert.Contains("\"2/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.NotNull(Shown(printed, "challenge_butt[8]"));
        Assert.Null(Shown(printed, "challenge_butt[10]"));
        Assert.Contains("[Tracks_menu_dark] at (0.501, 0.51)", Shown(printed, "track_butt[6]"));
        Assert.Null(Shown(printed, "track_butt[6](Clone)"));

        // Starting a locked challenge plays the negative sound and scales the lock overlay, and it
        // never asks for level 2.
        printed = game.Run("tap challenge_butt[2]");
        Assert.Contains("sound: neg_sound", printed);
        Assert.Contains("scale (0.18, 0.29)", Shown(printed, "challenge_butt[8]"));
        Assert.DoesNotContain("asked for", printed);

        // Left from the first level wraps to the last; in trial it opens the buy prompt.
        printed = game.Run("tap challenge_butt[4]", "wait 11", "tap challenge_butt[4]", "wait 11", "tap challenge_butt[2]");
        // Two left slides from 2 reach 1 and then wrap to 4.
        Assert.Contains("\"4/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.NotNull(Shown(printed, "buy_butt[1]"));
        // Dismissing the buy prompt and sliding right wraps from 4 back to 1, whose track art is
        // bright again.
        printed = game.Run("tap buy_butt[2]", "tap challenge_butt[5]", "wait 11");
        Assert.Null(Shown(printed, "buy_butt[1]"));
        Assert.Contains("[Tracks_menu[0]] at (0.501, 0.51)", Shown(printed, "track_butt[6]"));

        // Starting challenge 1 draws the full-screen fade, asks for level 2 and prints the race
        // set-up. That set-up is two laps, car 0 on grid -3 and car 1 on 0, both at speed 1, and
        // challenge level 0; the host has then ended.
        printed = game.Run("tap challenge_butt[2]");
        Assert.Contains("level 2 asked for", printed);
        Assert.Contains("GUI DrawTexture (0, 0, 800, 480) fadeTexture", printed);
        Assert.Contains("race: Game Type 0, Track ID 0, Game Laps 2, Car Count 2", printed);
        Assert.Contains("race: car 0: Car ID 0, Car Speed 1, Car Grid -3", printed);
        Assert.Contains("race: car 1: Car ID 1, Car Speed 1, Car Grid 0", printed);
        Assert.Contains("race: Attack Time 0, Replay 0, ChallengeLevel 0", printed);
        Assert.True(game.Host.Ended);
    }

    [Fact]
    public void APassedChallengeStampsAnnouncesTheTrackAndSlidesOn()
    {
        using Game game = new Game().Level(1, "awake_id", 2, "IsPassed", 1, "ChallengePassed", 1);
        // IsPassed 1 keeps the counter on the passed challenge, 1/4, with the start button hidden
        // while the result plays.
        string printed = game.Run("wait 1");
        Assert.Contains("\"1/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.Null(Shown(printed, "challenge_butt[2]"));
        // After 29 waits the stamp sound plays and the stamp shows. After 29 more the positive
        // sound plays and a panel announces track 1, with no car panel.
        printed = game.Run("wait 29");
        Assert.Contains("sound: stamp_sound", printed);
        Assert.NotNull(Shown(printed, "challenge_butt[13]"));
        printed = game.Run("wait 29");
        Assert.Contains("sound: pos_sound", printed);
        Assert.Contains("[Tracks_menu[1]]", Shown(printed, "unlocktrk_butt[3]"));
        Assert.Null(Shown(printed, "unlockcar_butt[3]"));
        // The panel stays up after 5 more waits and goes only when tapped.
        printed = game.Run("wait 5");
        Assert.NotNull(Shown(printed, "unlocktrk_butt[3]"));

        // Closing it slides on to 2/4 within 31 waits, with track 1's art bright and the start
        // button back.
        printed = game.Run("tap unlocktrk_butt[1]", "wait 31");
        Assert.Null(Shown(printed, "unlocktrk_butt[3]"));
        Assert.Contains("\"2/4\"", Shown(printed, "challenge_butt[3]"));
        Assert.Contains("[Tracks_menu[1]] at (0.501, 0.51)", Shown(printed, "track_butt[6]"));
        Assert.NotNull(Shown(printed, "challenge_butt[2]"));
        Assert.Null(Shown(printed, "track_butt[6](Clone)"));
    }

    [Fact]
    public void APassedChallengeAnnouncesAnUnlockedCarAndTheLastOneEndsInTheCredits()
    {
        using Game car = new Game().Level(1, "awake_id", 2, "IsPassed", 1, "ChallengePassed", 2);
        // Setting tracks_unlock[2] to 2 after start makes the pass of challenge 2 announce both
        // track 2 and car 2 within 59 waits.
        Script<menus>().tracks_unlock[2] = 2;
        string printed = car.Run("wait 59");
        Assert.Contains("[Cars_menu[2]]", Shown(printed, "unlockcar_butt[3]"));
        Assert.Contains("[Tracks_menu[2]]", Shown(printed, "unlocktrk_butt[3]"));
        printed = car.Run("tap unlocktrk_butt[1]", "tap unlockcar_butt[1]");
        Assert.Null(Shown(printed, "unlockcar_butt[3]"));

        using Game last = new Game().Level(1, "awake_id", 2, "IsPassed", 1, "ChallengePassed", 4);
        printed = last.Run("wait 61");
        Assert.NotNull(Shown(printed, "credits_butt[1]"));
        Assert.Null(Shown(printed, "challenge_butt[3]"));
        Assert.Null(Shown(printed, "unlockcar_butt[3]"));
        Assert.Contains("car Car[0](Clone)", printed);
    }

    [Fact]
    public void SingleRaceByTapPicksCarTrackAndSetUpAndStarts()
    {
        using Game game = new Game().Level(1, "isOnAppTrial", 0);
        // With isOnAppTrial at 0, the single race opens car selection and sets the menu camera
        // field of view to 32.
        string printed = game.Run("wait 1", "tap main_butt[1]");
        Assert.NotNull(Shown(printed, "car_butt[2]"));
        Assert.Contains("camera menu_camera fov 32", printed);

        // These taps end on car 2, which is locked and shows the unlock prompt. After closing it,
        // car_butt[3] brings car 1 back with no lock overlay.
        printed = game.Run("tap car_butt[4]", "tap car_butt[4]", "tap car_butt[2]");
        Assert.Contains("car Car[2](Clone)", printed);
        Assert.NotNull(Shown(printed, "unlock_butt[1]"));
        printed = game.Run("tap unlock_butt[1]", "tap car_butt[3]");
        Assert.Contains("car Car[1](Clone) turn", printed);
        Assert.Null(Shown(printed, "challenge_butt[8]"));
        // A drag of 0.3 on car_drag must turn the showroom car by more than 20 degrees about y.
        float turn = Script<Car>().transform.localEulerAngles.y;
        game.Run("drag car_drag 0.3");
        Assert.True(Script<Car>().transform.localEulerAngles.y - turn > 20);

        // Confirming the unlocked car moves on to the tracks without spawning a car. A slide to a
        // locked track shows dark art, and confirming it shows the unlock prompt.
        printed = game.Run("tap car_butt[2]", "tap track_butt[5]", "wait 11", "tap track_butt[2]");
        Assert.DoesNotContain("car Car", printed);
        Assert.Contains("[Tracks_menu_dark] at (0.501, 0.51)", Shown(printed, "track_butt[6]"));
        Assert.NotNull(Shown(printed, "unlock_butt[1]"));
        // Closing the prompt and sliding back shows track 0 bright, and confirming it opens the
        // set-up.
        printed = game.Run("tap unlock_butt[1]", "tap track_butt[4]", "wait 11");
        Assert.Contains("[Tracks_menu[0]] at (0.501, 0.51)", Shown(printed, "track_butt[6]"));
        Assert.NotNull(Shown(game.Run("tap track_butt[3]"), "setup_butt[2]"));

        // These taps give three cars at speed 0.75, and setup_butt[2] starts the race as game type
        // 1. The chosen car 1 is at the back on grid -6 and the others are on -3 and 0, with
        // challenge level -1.
        printed = game.Run("tap setup_buttB[1]", "tap setup_buttB[5]", "tap setup_buttB[2]", "tap setup_butt[2]");
        Assert.Contains("race: Game Type 1, Track ID 0, Game Laps 2, Car Count 3", printed);
        Assert.Contains("race: car 0: Car ID 1, Car Speed 0.75, Car Grid -6", printed);
        Assert.Contains("race: car 1: Car ID 2, Car Speed 0.75, Car Grid -3", printed);
        Assert.Contains("race: car 2: Car ID 0, Car Speed 0.75, Car Grid 0", printed);
        Assert.Contains("Replay 0, ChallengeLevel -1", printed);
    }

    [Fact]
    public void LocksOpenWhenChallengePassedReachesTheirCount()
    {
        using Game game = new Game().Level(1, "isOnAppTrial", 0, "ChallengePassed", 2);
        // With two passed challenges car 2 opens without a prompt. Of the tracks, the first slide
        // reaches an open one and the second a locked one.
        string printed = game.Run("wait 1", "tap main_butt[1]", "tap car_butt[3]", "tap car_butt[2]");
        Assert.Null(Shown(printed, "unlock_butt[1]"));
        Assert.NotNull(Shown(printed, "track_butt[6]"));
        printed = game.Run("tap track_butt[5]", "wait 11");
        Assert.Null(Shown(printed, "challenge_butt[8]"));
        printed = game.Run("tap track_butt[5]", "wait 11");
        Assert.NotNull(Shown(printed, "challenge_butt[8]"));
    }

    [Fact]
    public void SetUpKeepsLapsSpeedsAndCarsInTheirRanges()
    {
        using Game game = new Game().Level(1, "isOnAppTrial", 0);
        // Tap runs that push past each end of the set-up values.
        string printed = game.Run("wait 1", "tap main_butt[1]", "tap car_butt[2]", "tap track_butt[3]",
            "tap setup_buttB[0]", "tap setup_buttB[3]", "tap setup_buttB[3]", "tap setup_buttB[7]", "tap setup_buttB[7]",
            "tap setup_buttB[5]", "tap setup_buttB[5]", "tap setup_buttB[5]");
        // After the first run laps show 1, the two speeds show setup_speed 3 and 2, and the car
        // count shows 3.
        Assert.Contains("\"1\"", Shown(printed, "setup_butt[3]"));
        Assert.Contains("[setup_speed[3]]", Shown(printed, "setup_butt[5]"));
        Assert.Contains("[setup_speed[2]]", Shown(printed, "setup_butt[6]"));
        Assert.Contains("\"3\"", Shown(printed, "setup_butt[4]"));
        printed = game.Run("tap setup_buttB[4]", "tap setup_buttB[4]", "tap setup_buttB[4]", "tap setup_buttB[4]",
            "tap setup_buttB[2]", "tap setup_buttB[2]", "tap setup_buttB[2]", "tap setup_buttB[2]", "tap setup_buttB[6]", "tap setup_buttB[6]");
        // After the second run the car count shows 0 and both speeds show setup_speed 0.
        Assert.Contains("\"0\"", Shown(printed, "setup_butt[4]"));
        Assert.Contains("[setup_speed[0]]", Shown(printed, "setup_butt[5]"));
        Assert.Contains("[setup_speed[0]]", Shown(printed, "setup_butt[6]"));
    }

    [Fact]
    public void OptionsAreSavedOnLeavingAndRestoredAtTheNextStart()
    {
        using Game game = new Game().Level(1);
        // Opening options hides the showroom car. options_buttA[4] switches the control art to its
        // second texture and ticks options_buttA[7].
        string printed = game.Run("wait 1", "tap main_butt[2]", "tap options_buttA[4]");
        Assert.Null(Shown(printed, "car"));
        Assert.Contains("[control_menu[1]]", Shown(printed, "options_buttA[5]"));
        Assert.Contains("[check_tex[1]]", Shown(printed, "options_buttA[7]"));
        // The ticks are changed, then the second tab is opened and a camera choice made.
        printed = game.Run("tap options_buttA[7]", "tap options_buttA[8]", "tap options_tab[1]", "tap options_buttB[4]");
        Assert.Contains("[option_menu[1]]", Shown(printed, "options_buttA[0]"));
        Assert.Contains("[camera_menu[1]]", Shown(printed, "options_buttB[2]"));
        // On the third tab a drag of 0.1 moves the slider to x 0.24 and takes the menu sound
        // volume to 0, and options_buttC[5] is ticked.
        printed = game.Run("tap options_tab[2]", "drag options_buttC[3] 0.1", "tap options_buttC[5]");
        Assert.Contains("at (0.24, 0.7)", Shown(printed, "options_buttC[3]"));
        Assert.Contains("[option_menu[2]]", Shown(printed, "options_buttA[0]"));
        Assert.Equal(0, Script<menus>().menu_sound.volume, 3);
        Assert.Contains("[check_tex[1]]", Shown(printed, "options_buttC[5]"));
        // Leaving options brings back the showroom car, here car 0.
        printed = game.Run("tap options_buttC[1]");
        Assert.Contains("car Car[0](Clone)", printed);

        // Reloading level 1 on the same host shows the saved slider and tick and opens options on
        // the first tab. The prefs hold the camera and control values chosen above.
        game.Level(1);
        printed = game.Run("wait 1", "tap main_butt[2]", "tap options_tab[2]");
        Assert.Contains("at (0.24, 0.7)", Shown(printed, "options_buttC[3]"));
        Assert.Contains("[check_tex[1]]", Shown(printed, "options_buttC[5]"));
        Assert.Contains("[option_menu[0]]", Shown(game.Run("tap options_tab[0]"), "options_buttA[0]"));
        Assert.Equal(1, PlayerPrefs.GetInt("Camera Mode"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlAuto"));
        Assert.Equal(1, PlayerPrefs.GetInt("ControlHide"));
        Assert.Equal(0, PlayerPrefs.GetInt("Control Mode"));
    }

    [Fact]
    public void GamepadMappingBindsAKeyOrAnAxisAndEscapeCancels()
    {
        using Game game = new Game().Level(1);
        // Opening the gamepad map and its first entry shows the waiting prompt.
        string printed = game.Run("wait 1", "tap main_butt[2]", "tap options_buttA[3]", "tap options_buttA[5]", "tap gamepad_butt[1]");
        Assert.NotNull(Shown(printed, "gamepadset_butt[1]"));
        // Key 300 binds the first entry, and Axis3 moved to 1 and back binds the second. Escape on
        // the third entry's prompt cancels it.
        printed = game.Run("key 300", "tap gamepad_butt[3]", "axis Axis3 1", "axis Axis3 0", "tap gamepad_butt[4]", "key Escape");
        Assert.Null(Shown(printed, "gamepadset_butt[1]"));
        // Leaving the map and options saves the bindings: the key keeps its code 300, the axis is
        // stored as -6, and the cancelled entry holds 331.
        game.Run("tap gamepad_butt[0]", "tap options_buttA[1]");
        Assert.Equal(300, PlayerPrefs.GetInt("Control_steerL"));
        Assert.Equal(-6, PlayerPrefs.GetInt("Control_acc"));
        Assert.Equal(331, PlayerPrefs.GetInt("Control_brake"));
    }

    [Fact]
    public void GetControlReadsKeysFirstSkipsEscapeAndMeasuresAxesFromRest()
    {
        using Game game = new Game().Level(1);
        game.Run("wait 1");
        menus menu = Script<menus>();
        Input.SetAxis("Horizontal", -0.8f);
        // GetInit takes the current axes as their rest, here Horizontal at -0.8, so an axis held
        // at rest reports 0.
        menu.GetInit();
        Assert.Equal(0, menu.GetControl());
        // Escape is skipped, so releasing it still gives 0.
        Input.PressKey(KeyCode.Escape);
        Input.ReleaseKey(KeyCode.Escape);
        Assert.Equal(0, menu.GetControl());
        // Releasing a key reports its KeyCode, 273 for the up arrow, before any axis is read.
        Input.ReleaseKey(KeyCode.UpArrow);
        Assert.Equal(273, menu.GetControl());
        // After the frame ends, Horizontal moving from its rest of -0.8 to 0 reports -2.
        Input.EndFrame();
        Input.SetAxis("Horizontal", 0);
        Assert.Equal(-2, menu.GetControl());
        // With Horizontal back at rest, Axis12 at 0.9 reports -24, so an axis is reported as a
        // negative code.
        Input.SetAxis("Horizontal", -0.8f);
        Input.SetAxis("Axis12", 0.9f);
        Assert.Equal(-24, menu.GetControl());
    }

    [Fact]
    public void TiltSensitivityFollowsTheSliderAndIsSaved()
    {
        using Game game = new Game().Level(1);
        // The tilt slider starts centred at 0.5. A drag of 0.9 and a confirm save a sensitivity of
        // 1.
        string printed = game.Run("wait 1", "tap main_butt[2]", "tap options_buttA[5]");
        Assert.Contains("at (0.5, 0.5)", Shown(printed, "tilt_butt[2]"));
        printed = game.Run("drag tilt_butt[2] 0.9", "tap tilt_butt[0]", "tap options_buttA[1]");
        Assert.Equal(1, PlayerPrefs.GetFloat("Control_tiltSen"), 3);
    }

    [Fact]
    public void CreditsScrollOpenTheStoreAndReturnByThemselves()
    {
        using Game game = new Game().Level(1);
        // credits_butt[3] opens the store page, and the scroll starts at y -0.795.
        string printed = game.Run("wait 1", "tap main_butt[3]", "tap credits_butt[3]");
        Assert.Contains("open URL: market://details?id=com.example.racegame", printed);
        Assert.Contains("at (0.5, -0.795)", Shown(printed, "credits_butt[1]"));
        // The credits are still up after 1196 more waits and gone two waits later, back on the
        // main menu.
        printed = game.Run("wait 1196");
        Assert.NotNull(Shown(printed, "credits_butt[1]"));
        printed = game.Run("wait 2");
        Assert.Null(Shown(printed, "credits_butt[1]"));
        Assert.NotNull(Shown(printed, "main_butt[0]"));
        // Escape also closes the credits.
        printed = game.Run("tap main_butt[3]", "key Escape");
        Assert.Null(Shown(printed, "credits_butt[1]"));
    }

    [Fact]
    public void QuitPromptCancelsOrQuits()
    {
        using Game game = new Game().Level(1);
        // quit_butt[2] closes the prompt without quitting, while quit_butt[1] quits, closes the
        // fifo and ends the host.
        string printed = game.Run("wait 1", "tap main_butt[4]", "tap quit_butt[2]");
        Assert.Null(Shown(printed, "quit_butt[1]"));
        Assert.DoesNotContain("quit\n", printed);
        printed = game.Run("tap main_butt[4]", "tap quit_butt[1]");
        Assert.Contains("quit", printed);
        Assert.Contains("fifo: closed", printed);
        Assert.True(game.Host.Ended);
    }

    [Fact]
    public void BuyingSendsBuyGameAndQuitsAndTheStoreLeavesTheTrial()
    {
        using Game game = new Game().Level(1);
        // In the default trial, single race shows the buy prompt. buy_butt[2] closes it without
        // opening car selection.
        string printed = game.Run("wait 1", "tap main_butt[1]", "tap buy_butt[2]");
        Assert.Null(Shown(printed, "buy_butt[1]"));
        Assert.Null(Shown(printed, "car_butt[1]"));
        printed = game.Run("tap main_butt[1]", "tap buy_butt[1]");
        Assert.Contains("fifo: send BuyGame 1P", printed);
        Assert.Contains("quit", printed);

        using Game again = new Game().Level(1);
        printed = again.Run("wait 1", "tap trial_butt[0]", "wait 5");
        Assert.Contains("fifo: send BuyGame 1P", printed);
        Assert.True(again.Host.Ended);
        Assert.Equal(string.Empty, CALBEVIAGameFifo.GetCALBEVIAMsg());
    }

    [Fact]
    public void SocialLinkOpens()
    {
        using Game game = new Game().Level(1);
        Assert.Contains("open URL: https://social.example/racegame", game.Run("wait 1", "tap main_butt[5]"));
    }

    [Fact]
    public void RemoteKeyboardAndGamepadMoveTheFocusAndConfirm()
    {
        using Game game = new Game().Level(1);
        // A remote Down focuses main_butt[1], which grows to 1.1 times its 0.36 by 0.15 scale.
        string printed = game.Run("wait 1", "device Key:Down");
        Assert.Contains("scale (0.396, 0.165)", Shown(printed, "main_butt[1]"));
        printed = game.Run("key DownArrow");
        Assert.Contains("scale (0.396, 0.165)", Shown(printed, "main_butt[2]"));
        Assert.Contains("scale (0.36, 0.15)", Shown(printed, "main_butt[1]"));
        // Two Ups reach the first button and A opens the challenges, where Left wraps from 1/4 to
        // 4/4.
        printed = game.Run("device Key:Up", "device Key:Up", "device Key:A", "device Key:Left");
        Assert.Contains("\"4/4\"", Shown(printed, "challenge_butt[3]"));
        // B returns to the main menu after the slide's 11 waits.
        printed = game.Run("wait 11", "device Key:B");
        Assert.NotNull(Shown(printed, "main_butt[0]"));
        Assert.Null(Shown(printed, "challenge_butt[3]"));
        Assert.Contains("scale (0.396, 0.165)", Shown(game.Run("key JoystickButton1", "wait 1"), "main_butt[4]"));

        // After moga and a reload, joystick buttons and the P1 Vertical axis move the focus, and
        // button 14 confirms into options.
        game.Run("moga");
        game.Level(1);
        printed = game.Run("wait 1", "key Joystick1Button7", "key DownArrow");
        Assert.Contains("scale (0.396, 0.165)", Shown(printed, "main_butt[1]"));
        printed = game.Run("axis P1 Vertical 1", "axis P1 Vertical 0", "key Joystick1Button14");
        Assert.NotNull(Shown(printed, "options_buttA[1]"));
        Assert.NotNull(Shown(game.Run("device Key:Down", "device Key:A"), "tilt_butt[2]"));
    }

    [Fact]
    public void LoadingFadeAndPauseQuits()
    {
        using Game game = new Game().Level(1);
        // Starting a challenge draws the full-screen fade texture.
        Assert.Contains("GUI DrawTexture (0, 0, 800, 480) fadeTexture", game.Run("wait 1", "tap main_butt[0]", "tap challenge_butt[2]"));

        using Game paused = new Game().Level(1);
        Assert.DoesNotContain("quit", paused.Run("wait 1"));
        // A pause event quits the menu and ends the host.
        string printed = paused.Run("pause");
        Assert.Contains("quit", printed);
        Assert.True(paused.Host.Ended);
    }

    [Fact]
    public void ReplayStoresTheScreenshotAndAsksForTheRace()
    {
        using Game game = new Game().Level(1);
        game.Run("wait 1");
        // Replay(true) asks for the race on the next frame with replay 1 and screenshot 1.
        Script<menus>().Replay(true);
        string printed = game.Run("wait 1");
        Assert.Contains("race: Attack Time 0, Replay 1, ChallengeLevel -1, screenshot 1", printed);
    }

    [Fact]
    public void ButtonsKeepTheirAspectForAScreenRatio()
    {
        using Game game = new Game().Level(1);
        Transform[] butts = { GameObject.Find("setup_buttB[0]").transform };
        menus menu = Script<menus>();
        // ButtRatio leaves z at 0.8.
        menu.ButtRatio(butts);
        Assert.Equal(0.8f, butts[0].localScale.z, 4);
        // ButtScreenRatio gives y as 0.06 times the given ratio here: 0.12 at 2, and 0.1 at
        // 800/480, about 1.667.
        menu.ButtScreenRatio(butts, 2);
        Assert.Equal(0.12f, butts[0].localScale.y, 4);
        menu.ButtScreenRatio(butts, 800f / 480);
        Assert.Equal(0.1f, butts[0].localScale.y, 4);
    }

    [Fact]
    public void CircleIndexWrapsOneLap()
    {
        using Game game = new Game().Level(1);
        menus menu = Script<menus>();
        // CircleIndex wraps by one count: with count 5, -1 becomes 4 and 5 becomes 0, while 3
        // stays 3.
        Assert.Equal(4, menu.CircleIndex(-1, 5));
        Assert.Equal(0, menu.CircleIndex(5, 5));
        Assert.Equal(3, menu.CircleIndex(3, 5));
    }
}
