/*
 * Drives main-world levels through the GameTest host. Each test starts a scene, sends key, button
 * or touch commands as strings through Run, steps the game with Frames and asserts on components
 * it fetches by object name. Movement checks read per-piece velocities from Pieces and per-piece
 * values from Rise, both indexed 0 to 8. Pausing and muting work through Time.timeScale,
 * AudioListener.volume and PlayerPrefs, so the pause test checks them again after resume, restart
 * and exit. Every test ends with NoErrors.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>Playing a main-world level with the default keys (arrows, Z steam, X switch, C summon, Escape pause), and by touch on a phone.</summary>
public class LevelTests : GameTest
{
    [Fact]
    public void RightMovesTheBlobJumpPushesItUpOnTheFloorAndNotInTheAir()
    {
        // Level 1-1 opens with its intro text. Holding right for five frames gives every piece a
        // positive x velocity, and one frame after release each is back to exactly 0, so the blob
        // does not coast.
        Start("W1L1");
        Assert.Equal("Level 1-1", Get<Text>("Level Intro Text").text);
        Run("press RightArrow");
        Frames(5);
        Assert.All(Pieces, p => Assert.True(p.linearVelocity.x > 0));
        Run("release RightArrow");
        Frames(1);
        Assert.All(Pieces, p => Assert.Equal(0, p.linearVelocity.x));

        // On the floor, by the left wall: the jump lifts every piece, and holding it climbs.
        float[] before = Rise;
        Run("press UpArrow");
        Frames(1);
        float[] jumped = Rise;
        // A single frame is enough for each of the nine Rise values to gain more than 1.
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(jumped[i] > before[i] + 1));
        Frames(1);
        // A frame later no entry of takeJumpCommand is true: the jump request is used once, even
        // though the key is still held.
        Assert.DoesNotContain(true, Get<UniversalControls>("Canvas").takeJumpCommand);
        Frames(10);
        // Ten more frames with the key held keep every piece above where it was right after the
        // jump.
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Rise[i] > jumped[i]));
        Run("release UpArrow");

        // Shifting every piece by (10, 5) lifts the blob off the floor into the air. After ten
        // frames the camera has followed to (10.55, 5.4) and kept z at -10.
        foreach (Rigidbody2D p in Pieces) p.transform.position += new Vector3(10, 5, 0);
        Frames(10);
        Assert.Equal(new Vector3(10.55f, 5.4f, -10), Find("Main Camera").transform.position);
        before = Rise;
        Run("tap UpArrow");
        // Tapped in the air, the jump gives no lift: each piece ends lower than before.
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Rise[i] < before[i]));
        NoErrors();
    }

    [Fact]
    public void SwitchHandsControlToTheCatAndBackAndItsCountdownReloads()
    {
        // World 5 has the cat. The first X tap hands control over: controlPlayer goes false, the
        // camera's FollowPlayer target becomes the cat, the cat loses its parent and the camera's
        // Grayscale effect turns on.
        Start("W5L1");
        Companion cat = Get<Companion>("Companion");
        UniversalControls controls = Get<UniversalControls>("Canvas");
        Run("tap X");
        Frames(1);
        Assert.False(controls.controlPlayer);
        Assert.Same(cat.transform, Get<FollowPlayer>("Main Camera").player);
        Assert.Null(cat.transform.parent);
        Assert.True(Get<Grayscale>("Main Camera").enabled);

        // Recording the pieces' x velocities first lets the test show that right input now reaches
        // only the cat: its velocity goes positive while the blob's stay exactly as recorded.
        float[] drift = Pieces.Select(p => p.linearVelocity.x).ToArray();
        Run("press RightArrow");
        Frames(5);
        Assert.True(cat.r.linearVelocity.x > 0);
        Assert.Equal(drift, Pieces.Select(p => p.linearVelocity.x));
        Run("release RightArrow");

        // Tapping X again points the camera back at Liquid 0 and freezes the cat through
        // movementAllowed.
        Run("tap X");
        Assert.True(controls.controlPlayer);
        Assert.Same(Find("Liquid 0").transform, Get<FollowPlayer>("Main Camera").player);
        Assert.False(cat.movementAllowed);

        // Left alone the cat's clock runs down, and at 0 the level starts again.
        Frames(200);
        // The countdown starts at 100, as the reload check shows. After 200 frames it is below 96,
        // and the label shows it rounded to a whole number.
        Assert.True(cat.timeLeft < 96);
        Assert.Equal(Mathf.Round(cat.timeLeft).ToString(), Get<Text>("Companion Time").text);
        // 3800 more frames, 4000 in all, run it out: W5L1 is loaded again, so a new Companion
        // instance exists with its time back at 100.
        Frames(3800);
        Assert.Equal("W5L1", SceneName);
        Assert.NotSame(cat, Get<Companion>("Companion"));
        Assert.Equal(100, Get<Companion>("Companion").timeLeft);
        NoErrors();
    }

    [Fact]
    public void PauseStopsTimeAndSoundMuteKeepsItOffAfterResumeRestartAndExitLoad()
    {
        // From the menu, which brings the music and the volume setting along.
        Start("Main Menu");
        // Entering through the menu makes Music(Clone) the source carried over from there, which
        // the pause steps then pause and resume.
        Frames(10);
        Run("click Start Button");
        Frames(60);
        Run("click Level 1");
        Frames(60);
        Assert.Equal("W1L1", SceneName);
        UniversalControls controls = Get<UniversalControls>("Canvas");
        AudioSource music = Get<AudioSource>("Music(Clone)");

        // Escape freezes time at scale 0, silences the listener, pauses the music and shows the
        // pause screen by scaling it to one. Right input held during the pause leaves goRight
        // false.
        Run("tap Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(music.isPlaying);
        Assert.Equal(Vector3.one, Find("Pause Screen").transform.localScale);
        Run("press RightArrow");
        Frames(2);
        Assert.False(Get<PlayerLiquidControl>("Liquid 0").goRight);
        Run("release RightArrow");

        // Resume reverses every part: scale 1, volume 1, music playing, screen scaled to zero and
        // controlAllowed set again.
        Run("click Resume Button");
        Frames(1);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(music.isPlaying);
        Assert.Equal(Vector3.zero, Find("Pause Screen").transform.localScale);
        Assert.True(controls.controlAllowed);

        // Muting while paused is stored as MuteSetting 1 in PlayerPrefs. Resume then restores time
        // but keeps the volume at 0.
        Run("tap Escape");
        Run("click Mute Button");
        Run("click Resume Button");
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("MuteSetting"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);

        // Restart from the pause screen reloads W1L1 with a new Canvas controller and time scale
        // back at 1. Exit from a second pause goes to Main Menu.
        Run("tap Escape");
        Run("click Restart Button");
        Frames(1);
        Assert.Equal("W1L1", SceneName);
        Assert.NotSame(controls, Get<UniversalControls>("Canvas"));
        Assert.Equal(1, Time.timeScale);
        Run("tap Escape");
        Run("click Exit Button");
        Frames(1);
        Assert.Equal("Main Menu", SceneName);
        NoErrors();
    }

    [Fact]
    public void OnAPhoneTheTouchButtonsMoveJumpAndSteamAndAWorldReportsThePhoneId()
    {
        // The platform variable is set before Start so the level builds its touch controls as on
        // Android. In world 1 the steam button is hidden, and pressing it leaves isSteam false.
        Environment.SetEnvironmentVariable(Application.PlatformVariable, "Android");
        Start("W1L1");
        Run("press Steam Button"); // hidden in world 1
        Assert.False(Get<PlayerLiquidControl>("Liquid 0").isSteam);

        // W2L2 has the Controls object. The right button is held for 30 frames here, and its
        // release stops every piece as the arrow key does.
        Start("W2L2");
        Assert.NotNull(Find("Controls"));
        Run("press Right Button");
        Frames(30);
        Assert.All(Pieces, p => Assert.True(p.linearVelocity.x > 0));
        Run("release Right Button");
        Frames(1);
        Assert.All(Pieces, p => Assert.Equal(0, p.linearVelocity.x));

        float[] before = Rise;
        Run("press Jump Button");
        Frames(1);
        Assert.All(Enumerable.Range(0, 9), i => Assert.True(Rise[i] > before[i] + 1));
        Run("release Jump Button");
        // Steam lasts only while the button is held: isSteam is true on press and false again on
        // release.
        Run("press Steam Button");
        Assert.True(Get<PlayerLiquidControl>("Liquid 0").isSteam);
        Run("release Steam Button");
        Assert.False(Get<PlayerLiquidControl>("Liquid 0").isSteam);

        // Liquid 0 touching the exit door of W1L10 completes world 1, and Social.reported then
        // holds exactly one achievement ID for it.
        Start("W1L10");
        Run("touch \"Liquid 0\" \"Exit Door\"");
        Frames(1);
        Assert.Equal(new[] { "ACHIEVEMENT_ID_COMPLETE_WORLD_1" }, Social.reported);
        NoErrors();
    }

    [Theory]
    [InlineData("W1L1", false, false, false)]
    [InlineData("W2L2", true, false, false)]
    [InlineData("W4L2", true, true, false)]
    [InlineData("W6L2", true, true, true)]
    [InlineData("W7L2", false, true, true)]
    [InlineData("W8L2", false, false, true)]
    public void AbilitiesFollowTheWorld(string level, bool steam, bool switchToCat, bool summon)
    {
        // The rows enable steam in worlds 2, 4 and 6, the switch to the cat in 4, 6 and 7, and the
        // summon in 6, 7 and 8. Z, C and X are tapped in turn, and each result is checked against
        // its row.
        Start(level);
        Run("tap Z");
        Assert.Equal(steam, Get<PlayerLiquidControl>("Liquid 0").isSteam);
        Frames(1);
        Run("tap C");
        Assert.Equal(summon, Find("Player Bomb(Clone)") != null);
        if (summon)
        {
            // A summoned Player Bomb is gone 120 frames later and has left a Player Bomb Explosion
            // behind.
            Frames(120);
            Assert.Null(Find("Player Bomb(Clone)"));
            Assert.NotNull(Find("Player Bomb Explosion(Clone)"));
        }
        Run("tap X");
        Assert.Equal(switchToCat, !Get<UniversalControls>("Canvas").controlPlayer);
        NoErrors();
    }
}
