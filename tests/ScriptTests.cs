/*
 * Checks the splash level and the scripts that run beside the menu or alone: remote message
 * handling through the fifo queue, the key and axis display, texture scrolling and controller
 * registration. A Game either loads a level or loads scripts by name. Run feeds it commands and
 * returns the printed log, and Frame steps a single frame so a test can read a field between
 * frames.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// The splash (level 0) and the scripts hosted on their own or beside the menu.
/// </summary>
public class ScriptTests
{
    [Fact]
    public void SplashAsksForTheLicenceAndTheRefusalKeepsTheTrial()
    {
        using Game game = new Game().Level(0, "isOnAppTrial", 0);
        // With isOnAppTrial at 0, the splash opens the fifo and asks for the licence. After the
        // Std reply and 144 waits level 1 is not loaded yet; one wait later it is, and the trial
        // flag is back at 1.
        string printed = game.Run("wait 5", "device License:Std", "wait 144");
        Assert.Contains("fifo: open", printed);
        Assert.Contains("fifo: send License 1P", printed);
        Assert.DoesNotContain("level 1", printed);
        printed = game.Run("wait 1");
        Assert.Contains("level 1 loaded", printed);
        Assert.Equal(1, PlayerPrefs.GetInt("isOnAppTrial"));
        Assert.NotNull(Shown(game.Run("wait 1"), "trial_butt[0]"));
    }

    [Fact]
    public void EldaDexTurnsRemoteMessagesIntoOneFrameCodesAndKeepsAShortLog()
    {
        using Game game = new Game().Level(1);
        Assert.Contains("fifo: scene Menu", game.Run("wait 1"));
        EldaDex dex = Script<EldaDex>();
        dex.m_MsgCount = 2;
        // A queued Key:Right sets dir to 4 for one frame only.
        CALBEVIAGameFifo.Queue("Key:Right");
        game.Host.Frame();
        Assert.Equal(4, dex.dir);
        game.Host.Frame();
        Assert.Equal(0, dex.dir);
        // With m_MsgCount at 2 the private log keeps the last two messages, with an angle logged
        // by its value alone, and m_sCurMsg holds the latest.
        game.Run("device Ang:45", "device Key:B");
        ArrayList log = (ArrayList)typeof(EldaDex).GetField("FiFoLogs", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dex);
        Assert.Equal(new object[] { "45", "Key:B" }, log.ToArray());
        game.Run("device Ang:120");
        Assert.Equal("120", dex.m_sCurMsg);
        game.Host.Quit();
        Assert.Contains("fifo: closed", game.Run());
    }

    [Fact]
    public void EldaDexRaceHoldsPedalsUntilReleasedAndTiltsFromTheAngle()
    {
        using Game game = new Game();
        game.Host.LoadScripts(new[] { "EldaDexRace" });
        // Forward and Backward stay held until their Up message arrives.
        string printed = game.Run("device Forward:Dn", "device Backward:Dn", "wait 3");
        Assert.Contains("GUI Label (500, 30, 400, 30) accel:True", printed);
        Assert.Contains("GUI Label (500, 50, 400, 30) brake:True", printed);
        // An angle of 180 gives tilt 1 and an angle of 45 gives -0.5.
        printed = game.Run("device Ang:180", "device Forward:Up");
        Assert.Contains("tilt:1", printed);
        Assert.Contains("accel:False", printed);
        Assert.Contains("brake:True", printed);
        Assert.Contains("tilt:-0.5", game.Run("device Ang:45"));
        EldaDexRace race = Script<EldaDexRace>();
        // A Pause message sets dir to 9 for one frame.
        CALBEVIAGameFifo.Queue("Pause");
        game.Host.Frame();
        Assert.Equal(9, race.dir);
        game.Host.Frame();
        Assert.Equal(0, race.dir);
    }

    [Fact]
    public void KeytestShowsHeldKeysTheHighestAxesAndJoysticks()
    {
        using Game game = new Game();
        game.Host.LoadScripts(new[] { "keytest" });
        // Held keys fill the second column and the last key and the axis value 0.5 head the first,
        // while the controller's name shows further down.
        game.Run("moga", "axis Horizontal 0.5", "hold UpArrow", "hold 300");
        Assert.Equal(new[] { "Box (200, 0, 200, 30) key=273", "Box (200, 30, 200, 30) key=300", "Box (0, 0, 200, 30) key=300", "Box (0, 30, 200, 30) 0.5" },
            GUI.Drawn.GetRange(0, 4));
        Assert.Contains("Box (0, 300, 200, 30) MOGA Pro", GUI.Drawn);
    }

    [Fact]
    public void SeaScrollsBothTexturesAndWrapsPastOne()
    {
        using Game game = new Game();
        game.Host.LoadScripts(new[] { "sea" });
        // Each wait moves the offset by 0.033, and _Detail by half that at scrollSpeed2 0.5. So 30
        // waits give 0.99 and 0.495, and the 31st reaches 1.023, kept as 0.023.
        Script<sea>().scrollSpeed2 = 0.5f;
        Assert.Contains("material sea offset 0.99 _Detail 0.495", game.Run("wait 30"));
        Assert.Contains("material sea offset 0.023 _Detail 0.51", game.Run("wait 1"));
    }

    [Fact]
    public void WaterfallScrollsAndWrapsPastOne()
    {
        using Game game = new Game();
        game.Host.LoadScripts(new[] { "waterfall" });
        // 31 waits of 0.033 reach 1.023, which wraps to 0.023.
        Assert.Contains("material waterfall offset 0.023", game.Run("wait 31"));
    }

    [Fact]
    public void MogaInputFindsTheManagerAndRegistersTheController()
    {
        using Game game = new Game().Level(1);
        // Without moga the controller registers but is not connected.
        Assert.Contains("moga: controller registered", game.Run("wait 1"));
        Assert.False(Script<My_Moga_Input>().isConnected);

        // After moga and a reload the controller is connected, isMogaPro is true, and its Input is
        // the object's Moga_Input component.
        game.Run("moga");
        game.Level(1);
        game.Run("wait 1");
        My_Moga_Input moga = Script<My_Moga_Input>();
        Assert.True(moga.isConnected);
        Assert.True(moga.isMogaPro);
        Assert.Same(moga.GetComponent(typeof(Moga_Input)), moga.Input);
    }
}
