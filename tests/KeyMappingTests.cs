using System;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The key-mapping screen of "Main Menu", the bindings it stores, and the hint labels in levels that show them.</summary>
public class KeyMappingTests : GameTest
{
    static void OpenKeyMapping()
    {
        Run("click Settings Button");
        Frames(45);
        Run("click Key Mapping Button");
        Frames(45);
    }

    /// <summary>Hint labels added to the loaded level as its scene holds them, woken by the next frame.</summary>
    static void Hints(params (string name, Type script, bool keyboard, bool controller)[] hints)
    {
        Engine.Build(() =>
        {
            foreach (var h in hints)
            {
                Component script = Kit.Label(h.name, null).AddComponent(h.script);
                if (script is GuideTextChangerNew changer) { changer.keyboard = h.keyboard; changer.controller = h.controller; }
            }
        });
        Frames(1);
    }

    [Fact]
    public void JumpReboundToWIsKeptAtTheNextLaunchAndJumpsInALevel()
    {
        Start("Main Menu");
        OpenKeyMapping();
        // Chosen with Enter, which is not taken as the new key.
        Run("press Return");
        Run("click Jump Key Main Parent");
        Frames(1);
        Run("release Return");
        Frames(1);
        Assert.False(Get<Button>("Jump Key Main Parent").interactable);
        Run("tap W");
        Frames(15);
        Assert.Equal("W", Get<Text>("Jump Key Main Text").text);
        Assert.True(Get<Button>("Jump Key Main Parent").interactable);
        Assert.Same(Find("Jump Key Main Parent"), EventSystem.current.currentSelectedGameObject);

        Restart("Main Menu");
        Assert.Equal("W", Get<PlayerControlsManager>("Player Controls Manager").jumpKeyboardKeyCode);
        Assert.Equal("W", Get<Text>("Jump Key Main Text").text);

        Run("click Start Button");
        Frames(60);
        Run("click World 1 Button");
        Frames(30);
        Run("click Level 1");
        Frames(60);
        Assert.Equal("W1L1", SceneName);
        Hints(("Jump Help Keyboard", typeof(GuideTextChangerNew), true, false));
        Assert.Equal("W", Get<Text>("Jump Help Keyboard").text);

        float[] before = Rise;
        Run("tap UpArrow");
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Rise[i] < before[i] + 1));
        before = Rise;
        Run("press W");
        Frames(1);
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Rise[i] > before[i] + 1));
        NoErrors();
    }

    [Theory]
    [InlineData("joystick button 3", "Y")]
    [InlineData("Z", "A")] // a key ends the wait with no button held: the binding stays
    public void ControllerButtonIsCapturedAndShownByItsPadName(string press, string label)
    {
        Start("Main Menu");
        OpenKeyMapping();
        Assert.Null(Find("Jump Controller Parent"));
        Run("click Select Controller Mappings Button");
        Assert.Null(Find("Keyboard Stuff"));
        Assert.Equal("A", Get<Text>("Jump Controller Text").text);

        Run("click Jump Controller Parent");
        Frames(1);
        Run("tap " + press);
        Frames(1);
        string button = press.StartsWith("joystick") ? press : "joystick button 0";
        Assert.Equal(label, Get<Text>("Jump Controller Text").text);
        Assert.Equal(button, Get<PlayerControlsManager>("Player Controls Manager").jumpButtonController);
        Assert.Equal(button, PlayerPrefs.GetString("JumpButtonController"));
        NoErrors();
    }

    /// <summary>W2L1's steam hint is swapped for a pad's; in W1L1 the keyboard or the controller hints stay, as a pad is there or not, and show the bindings.</summary>
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HintsForTheDeviceInUseStayAndShowItsBinding(bool pad)
    {
        Start("W2L1", () => { if (pad) Input.SetJoystickNames("Controller (Xbox One For Windows)"); });
        Assert.Equal(pad ? "       LB" : "Z", Get<Text>("Steam Guide Text").text);
        Start("W1L1");
        if (pad) Input.SetJoystickNames("Controller (Xbox One For Windows)");
        Hints(("Guide Text", typeof(GuideTextChanger), false, false), ("Guide Text Controller", typeof(GuideTextChanger), false, false),
            ("Jump Help Keyboard", typeof(GuideTextChangerNew), true, false), ("Jump Help Controller", typeof(GuideTextChangerNew), false, true));
        Assert.Equal(!pad, Find("Guide Text") != null);
        Assert.Equal(pad, Find("Guide Text Controller") != null);
        Assert.Equal(pad ? null : "Up", Find("Jump Help Keyboard")?.GetComponent<Text>().text);
        Assert.Equal(pad ? "A" : null, Find("Jump Help Controller")?.GetComponent<Text>().text);
        NoErrors();
    }
}
