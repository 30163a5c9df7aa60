/*
 * Drives both level packs through the test host: each test starts a scene, sends touch, key and
 * click commands through Run, advances frames, then checks the scene name, the saved JSON, the
 * timer text, the pack music object and the error log. The frame counts assume 60 frames per timer
 * second, as the Frames(60 * ...) call in the checkpoint test shows. Timer looks the live timer up
 * on every read, so after a reload it returns the new instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host.Kit;

/// <summary>The companion pack (LP1) and the reset pack (LP2): timer, primary actions, buttons, doors, endings and music.</summary>
public class PackTests : GameTest
{
    /// <summary>
    /// Not cached: after the level restarts this returns the newly built timer, which the
    /// checkpoint test tells apart from the first with NotSame.
    /// </summary>
    static RealCompanionTimer Timer { get { return Get<RealCompanionTimer>("Real Companion Timer"); } }

    [Fact]
    public void CompanionLevelTimerRunsAndItsDoorUnlocksSavesAndLoadsTheNext()
    {
        Start("LP1L3");
        Assert.Equal("35", Get<Text>("Real Companion Timer").text);
        // 125 frames is just over two timer seconds at 60 frames each, so 35 becomes 33.
        Frames(125);
        Assert.Equal("33", Get<Text>("Real Companion Timer").text);
        // Kept so that, after the door, the test can show that the next level reuses this same
        // music object and that it is still playing.
        GameObject music = Find("Level Pack 1 Audio");

        Run("touch \"Real Companion\" \"Exit Door\"");
        Frames(60);
        Assert.Equal("LP1L4", SceneName);
        Assert.Contains("\"levelUnlockCompanion\":3", Saved);
        // The next level starts its own time of 20 rather than carrying over the 33 left here.
        Assert.Equal("20", Get<Text>("Real Companion Timer").text);
        Assert.Same(music, Find("Level Pack 1 Audio"));
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        NoErrors();
    }

    [Fact]
    public void ResetDoorUnlocksBackwardsSavesAndLoadsTheRoomBelow()
    {
        // Main volume is stored on a 0 to 100 scale; 40 is applied at start as listener volume
        // 0.4.
        PlayerPrefs.SetInt("MainVolumeSetting", 40);
        PlayerPrefs.Save();
        Start("LP2L5");
        Assert.Equal(0.4f, AudioListener.volume);
        GameObject music = Find("Level Pack 2 Audio");

        Run("touch \"Liquid 0\" \"Exit Door\"");
        // The reset door loads the next room after a single frame, unlike the companion door's 60.
        Frames(1);
        Assert.Equal("LP2L4", SceneName);
        // LP2L5 saves 6 here and LP2L1 saves 10 in the credits test, so the saved value rises as
        // the room number falls.
        Assert.Contains("\"levelUnlockReset\":6", Saved);
        Assert.Same(music, Find("Level Pack 2 Audio"));
        NoErrors();
    }

    /// <summary>The jump key is the primary action: a boost along the held direction, a jump off the floor, or the held fade.</summary>
    [Theory]
    [InlineData("LP1L3", 0)]
    [InlineData("LP1L13", 1)]
    [InlineData("LP1L23", 2)]
    public void PrimaryActionFollowsThePhase(string scene, int primary)
    {
        // Builds an extra collider at (3, 0.5) during scene start; touching it must leave
        // collisionWithJumpWall false before the primary action is tried.
        Start(scene, () => Obj("Ignore Jump", null, typeof(BoxCollider2D)).At(3, 0.5f));
        Assert.Equal(primary, Get<UniversalControls>("Canvas").levelPack1Primary);
        RealCompanion companion = Get<RealCompanion>("Real Companion");
        Run("touch \"Real Companion\" \"Ignore Jump\"");
        Frames(2);
        Assert.False(companion.collisionWithJumpWall);
        Run("press RightArrow");
        // The stay contact keeps the companion on the floor for the jump phase, and the five
        // frames let the held right arrow build velocity before the baseline is taken.
        Run("touch \"Real Companion\" \"Floor\" stay");
        Frames(5);
        Vector2 before = companion.r.linearVelocity;

        Run("press UpArrow");
        Frames(1);
        // Gain over one frame: phase 0 must add at least boostPower on x, phase 1 exactly
        // jumpPower on y, and phases 0 and 2 no vertical change.
        Vector2 gain = companion.r.linearVelocity - before;
        Assert.Equal(primary == 0, gain.x >= RealCompanion.boostPower);
        Assert.Equal(primary == 1 ? RealCompanion.jumpPower : 0, gain.y);
        Frames(30);
        // After 30 held frames, only phase 2 has stopped simulating the body and dropped its alpha
        // to 0.4 or less.
        Assert.Equal(primary != 2, companion.r.simulated);
        Assert.Equal(primary == 2, companion.s.color.a <= 0.4f);

        Run("release UpArrow");
        // Releasing restores simulation and full alpha, which the test checks to two decimal
        // places.
        Frames(30);
        Assert.True(companion.r.simulated);
        Assert.Equal(1, companion.s.color.a, 2);
        NoErrors();
    }

    [Fact]
    public void CheckpointAddsTimeOnceTheEnemyTakesItAndZeroStartsAgain()
    {
        LP1Enemy super = null;
        // superMode is set on the extra enemy through Set; over the next 10 frames it must cover
        // three times the plain enemy's distance, to three decimals.
        Start("LP1L3", () => super = Obj("Super Enemy", null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(LP1Enemy)).At(6, 0.5f).GetComponent<LP1Enemy>().Set("superMode", true));
        LP1Enemy enemy = Get<LP1Enemy>("LP1 Enemy");
        float enemyX = enemy.transform.position.x, superX = super.transform.position.x;
        Frames(10);
        Assert.Equal(3 * (enemyX - enemy.transform.position.x), superX - super.transform.position.x, 3);

        int start = Timer.time;
        Run("touch \"Real Companion\" \"Real Companion Checkpoint\"");
        Frames(125);
        // The two-value window absorbs whether the countdown ticks once or twice during the 125
        // frames alongside the added time.
        Assert.InRange(Timer.time, start + 9, start + 10);
        int raised = Timer.time;
        Run("touch \"Real Companion\" \"Real Companion Checkpoint\"");
        Frames(2);
        // A second touch on the same checkpoint adds no time.
        Assert.Equal(raised, Timer.time);

        Run("touch \"Real Companion\" \"LP1 Enemy\"");
        Frames(40);
        // Enemy contact takes 5 off the timer; the exact check relies on no countdown tick landing
        // within these 40 frames.
        Assert.Equal(raised - 5, Timer.time);
        Assert.Equal((raised - 5).ToString(), Get<Text>("Real Companion Timer").text);

        RealCompanionTimer first = Timer;
        // raised - 4 timer seconds outlasts the raised - 5 left, so the timer reaches zero and
        // LP1L3 starts again with a new timer that reads between 30 and 35.
        Frames(60 * (raised - 4));
        Assert.Equal("LP1L3", SceneName);
        Assert.NotSame(first, Timer);
        Assert.InRange(Timer.time, 30, 35);
        NoErrors();
    }

    [Fact]
    public void OnlyTheCompanionsButtonsSwitchTheFirewallOffAndRemoveTheWall()
    {
        Start("LP1L3");
        Run("touch \"LP1 Enemy\" \"Real Companion Button\"");
        Run("touch \"LP1 Enemy\" \"Level Pack 1 Physical Button\"");
        // The enemy pressing either button changes nothing: the firewall still collides and Wall 1
        // remains.
        Frames(3);
        Assert.True(Get<BoxCollider2D>("Firewall").enabled);
        Assert.NotNull(Find("Wall 1"));

        Run("touch \"Real Companion\" \"Real Companion Button\"");
        Run("touch \"Real Companion\" \"Level Pack 1 Physical Button\"");
        Frames(3);
        // Only the companion's presses disable the firewall collider, stop its particle emission,
        // remove Wall 1 and spawn a particle clone.
        Assert.False(Get<BoxCollider2D>("Firewall").enabled);
        Assert.False(Get<ParticleSystem>("Firewall Particles").enableEmission);
        Assert.Null(Find("Wall 1"));
        Assert.NotNull(Find("Button Particles(Clone)"));
        NoErrors();
    }

    [Fact]
    public void CompanionReachingTheEndFinishesThePackIntoItsCredits()
    {
        Start("LP1L30");
        Run("touch \"Real Companion\" \"LP1 End\"");
        Frames(2);
        // The pack music is already gone two frames after the end is touched; the credits load
        // within the following 70 frames.
        Assert.Null(Find("Level Pack 1 Audio"));
        Frames(70);
        Assert.Equal("LP1 Credits", SceneName);
        Assert.Contains("\"levelUnlockCompanion\":30", Saved);
        Assert.Contains("COMPLETE_LP1_3", Social.reported);
        Assert.True(Get<AudioSource>("Credits Tick").isPlaying);
        NoErrors();
    }

    [Fact]
    public void LastResetRoomFadesSlowlyIntoTheCreditsWhereTheMusicStops()
    {
        // LP2L1 is the last room because the pack runs downward; its door saves 10 and reports
        // completion in the first frame.
        Start("LP2L1");
        Run("touch \"Liquid 0\" \"Exit Door\"");
        Frames(1);
        Assert.Contains("\"levelUnlockReset\":10", Saved);
        Assert.Contains("COMPLETE_LP2", Social.reported);
        Frames(450);
        // After 450 frames the scene is still LP2L1, with the goodbye text fully opaque; the
        // credits load within the next 600 frames, and the pack music is gone by then.
        Assert.Equal("LP2L1", SceneName);
        Assert.True(Get<Text>("Goodbye Text").color.a >= 1);
        Frames(600);
        Assert.Equal("LP2 Credits", SceneName);
        Assert.Null(Find("Level Pack 2 Audio"));
        NoErrors();
    }

    [Theory]
    [InlineData("LP1L3", "Level Pack 1 Audio")]
    [InlineData("LP2L5", "Level Pack 2 Audio")]
    public void PackMusicStopsOnTheMainMenu(string scene, string music)
    {
        Start(scene);
        Assert.True(Get<AudioSource>(music).isPlaying);
        // Escape first, then the Exit Button, is the route back to the main menu, and the pack
        // music must not follow it there.
        Run("tap Escape");
        Run("click Exit Button");
        Frames(3);
        Assert.Equal("Main Menu", SceneName);
        Assert.Null(Find(music));
    }
}
