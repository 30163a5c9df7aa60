/*
 * Drives the Main Menu settings screen, then restarts into levels to see what they read back from
 * PlayerPrefs. Restart keeps stored preferences, so a value set in one run is what the next scene
 * loads. LevelCamera supplies the camera and fog that each level kind needs when the scene lacks
 * them. Present treats an effect name either as an object name or as the type name of a camera
 * component.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The settings screen of "Main Menu": what each control stores and applies, and what the next start and the levels read back.</summary>
public class SettingsTests : GameTest
{
    [Fact]
    public void MuteAndMainVolume40AreStoredAppliedAndShownOnTheNextStart()
    {
        Start("Main Menu");
        Run("click Settings Button");
        // 45 frames let the settings screen finish sliding in before its controls are used.
        Frames(45);
        Run("set Main Volume Slider 40");
        Assert.Equal(0.4f, AudioListener.volume);
        Run("click Mute Toggle");
        // Mute zeroes the listener, the menu music and the music object's volume, and locks the
        // slider.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Get<AudioSource>("Menu Music").volume);
        Assert.Equal(0, Get<MusicControl>("Music(Clone)").volume);
        Assert.False(Get<Slider>("Main Volume Slider").interactable);

        Run("click Apply Button");
        Frames(45);
        // After Apply the settings screen is back at the away height, the title is at 0, and both
        // values are in PlayerPrefs.
        Assert.Equal(TitleScreen.screenAwayYAxis, Find("Setting Screen").transform.localPosition.y);
        Assert.Equal(0, Find("Title Screen").transform.localPosition.y);
        Assert.Equal(40, PlayerPrefs.GetInt("MainVolumeSetting"));
        Assert.Equal(1, PlayerPrefs.GetInt("MuteSetting"));

        // On the next start the slider and its text show the stored 40, while the mute keeps the
        // listener and the menu music at 0.
        Restart("Main Menu");
        Assert.True(Get<Toggle>("Mute Toggle").isOn);
        Assert.Equal(40, Get<Slider>("Main Volume Slider").value);
        Assert.Equal("40", Get<Text>("Main Volume Display Text").text);
        Assert.False(Get<Slider>("Main Volume Slider").interactable);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Get<AudioSource>("Menu Music").volume);
        NoErrors();
    }

    [Fact]
    public void FirstLaunchWritesTheDefaultsOnceAndTheControlsShowThem()
    {
        Start("Main Menu");
        var defaults = new Dictionary<string, int>
        {
            { "SettingsSet", 1 }, { "FogSetting", 1 }, { "LavaFogSetting", 1 }, { "BloomSetting", 1 }, { "UseMetaballs", 1 }, { "UseMagnets", 1 },
            { "CompanionVignetteSetting", 1 }, { "CompanionBloomSetting", 1 }, { "CompanionSunShaftSetting", 1 }, { "MenuAnimationsSetting", 1 },
            { "LightDetailSetting", 4 }, { "MainVolumeSetting", 100 }, { "MusicVolumeSetting", 100 }, { "43Support", 0 },
            { "Screenmanager Is Fullscreen mode", 0 }, { "ResolutionSetting", 0 }, { "TargetFPSSetting", 61 }, { "VsyncSetting", 0 },
        };
        // The -1 fallback exposes a missing key, and the key's name becomes the failure message.
        foreach (var d in defaults) Assert.True(d.Value == PlayerPrefs.GetInt(d.Key, -1), d.Key);
        Assert.Contains("Linux resolution fix applied.", Log);
        Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));

        // A TargetFPSSetting of 61 displays as Max and leaves targetFrameRate at -1.
        Assert.Equal("Max", Get<Text>("Target FPS Display Text").text);
        Assert.Equal(-1, Application.targetFrameRate);
        Assert.Equal("4", Get<Text>("Cat Light Accuracy Display Text").text);
        Assert.Equal("100", Get<Text>("Main Volume Display Text").text);
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(40, TitleScreen.menuAnimationSpeed);
        Assert.Equal(-10, Find("Main Camera").transform.position.z);
        Assert.True(Get<Toggle>("Fog Toggle").isOn && Get<Toggle>("Metaballs Toggle").isOn && Find("Metaball Camera").activeSelf);
        Assert.False(Get<Toggle>("Mute Toggle").isOn || Get<Toggle>("Vsync Toggle").isOn || Get<Toggle>("Fullscreen Toggle").isOn);

        // Once written, the defaults are not written again over what the player chose.
        Run("click Fog Toggle");
        // The fog choice survives the restart as 0 instead of reverting to the default of 1.
        Restart("Main Menu");
        Assert.False(Get<Toggle>("Fog Toggle").isOn);
        Assert.Equal(0, PlayerPrefs.GetInt("FogSetting"));
        NoErrors();
    }

    /// <summary>The effects that a level's scene holds: objects by name, else components of its camera by type.</summary>
    static readonly Dictionary<string, string[]> effects = new Dictionary<string, string[]>
    {
        { "W1L1", new[] { "Fog 1", "Fog 2", "BloomOptimized", "Metaball Camera" } },
        { "LP1L1", new[] { "VignetteAndChromaticAberration", "BloomOptimized", "SunShafts" } },
        { "LP2L1", new string[0] },
    };

    static bool Present(GameObject camera, string effect)
    {
        // Names with spaces match scene objects and bare type names match camera components, so
        // one list can serve both.
        return Find(effect) != null || camera.GetComponents<Component>().Any(c => c.GetType().Name == effect);
    }

    /// <summary>
    /// The level's camera, with what its scene holds besides its kind's objects: the fog of a
    /// main-world level, and the pack levels' cameras where their kinds build none.
    /// </summary>
    static GameObject LevelCamera(string level)
    {
        // Fog is added only when absent, so a scene that already holds it keeps its own objects.
        if (level == "W1L1" && Find("Fog 1") == null)
        {
            Kit.Obj("Fog 1", null, typeof(SpriteRenderer));
            Kit.Obj("Fog 2", null, typeof(SpriteRenderer));
        }
        // An existing camera is used as is; otherwise LP1L1 gets a camera with its three effects,
        // and any other level gets an LP2Camera with none.
        if (Find("Main Camera") != null) return Find("Main Camera");
        if (level == "LP1L1")
            return Kit.Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(MainCameraLP1),
                typeof(VignetteAndChromaticAberration), typeof(BloomOptimized), typeof(SunShafts));
        return Kit.Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(LP2Camera));
    }

    [Theory]
    [InlineData("W1L1", "Fog Toggle", "Fog 1,Fog 2")]
    [InlineData("W1L1", "Bloom Toggle", "BloomOptimized")]
    [InlineData("W1L1", "Metaballs Toggle", "Metaball Camera")]
    [InlineData("LP1L1", "Companion Vignette Toggle", "VignetteAndChromaticAberration")]
    [InlineData("LP1L1", "Companion Bloom Toggle", "BloomOptimized")]
    [InlineData("LP1L1", "Companion Sun Shafts Toggle", "SunShafts")]
    [InlineData("LP2L1", null, "")]
    public void LevelCameraRemovesTheEffectsSwitchedOffAndSetsTheMainVolume(string level, string toggle, string removed)
    {
        Start("Main Menu");
        Run("set Main Volume Slider 40");
        if (toggle != null) Run("click " + toggle);

        GameObject camera = null;
        // The camera is built during the level's start so that its scripts read the stored toggles
        // when they wake.
        Restart(level, () => camera = LevelCamera(level));
        Assert.Equal(0.4f, AudioListener.volume);
        // An effect must be present exactly when it is not in the removed list; "Fog 1,Fog 2" is
        // split on commas, and LP2L1 lists no effects, so it only checks the volume.
        foreach (string effect in effects[level])
            Assert.True(removed.Split(',').Contains(effect) != Present(camera, effect), effect);
        // With metaballs off, the camera renders every layer (mask -1) and clears to a solid
        // colour.
        if (toggle == "Metaballs Toggle")
            Assert.Equal((-1, CameraClearFlags.SolidColor), (camera.GetComponent<Camera>().cullingMask, camera.GetComponent<Camera>().clearFlags));
        NoErrors();
    }
}
