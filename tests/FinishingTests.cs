/*
 * Tests drive whole runs through levels, the menu and the credits with text commands given to Run
 * ("touch", "click", "tap", "press"), advance time with Frames and check the scene name, the saved
 * text, the reported achievement ids and object state. ExitDoor, Ending, Menu, ToLevel and
 * RunToTheLastRoom are the shared steps; Menu writes SaveFile before Start so the menu loads that
 * save, and the ending's extra achievements depend on RunToTheLastRoom having begun at W1L1.
 * Several tests call Start more than once, and the saved unlock carries over between those starts.
 * Each test ends with NoErrors.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Finishing levels: the exit door, the cutscenes, the ending and the credits, and the achievements a run earns.</summary>
public class FinishingTests : GameTest
{
    /// <summary>
    /// The frame after the touch is where the tests expect the level load and the save to show.
    /// </summary>
    static void ExitDoor()
    {
        Run("touch \"Liquid 0\" \"Exit Door\"");
        Frames(1);
    }

    /// <summary>A run started at W1L1's door, then on in W9L10 (the rooms between are skipped).</summary>
    void RunToTheLastRoom()
    {
        Start("W1L1");
        ExitDoor();
        // Loaded straight after the W1L1 door, so the run still counts as begun at W1L1 when the
        // ending is reached.
        SceneManager.LoadScene("W9L10");
        Frames(1);
    }

    /// <summary>The player sends "Door" flying into "Final Level", which plays the ending.</summary>
    static void Ending()
    {
        Run("touch \"Liquid 0\" \"Door\"");
        // A frame between the touches lets the door start moving before it meets Final Level.
        Frames(1);
        Run("touch \"Door\" \"Final Level\"");
    }

    [Fact]
    public void DoorRaisesTheUnlockSavesAndLoadsTheNextLevelRoom10ReportsItsWorldAndW9L10GoesToTheCredits()
    {
        Start("W3L4");
        ExitDoor();
        // Finishing W3L4 loads W3L5 and writes an unlock of 24 into the save text.
        Assert.Equal("W3L5", SceneName);
        Assert.Contains("\"levelUnlock\":24", Saved);

        // An earlier room neither lowers the unlock nor saves it.
        Start("W1L10");
        ExitDoor();
        Assert.Equal("W2L1", SceneName);
        Assert.Equal(new[] { "COMPLETE_WORLD_1" }, Social.reported);
        Assert.Contains("\"levelUnlock\":24", Saved);

        Start("W9L10");
        ExitDoor();
        // Right after the last door the loading image is shown at full scale and black; the
        // credits load after more than 170 frames but within 190.
        Assert.Equal(Vector3.one, Find("Loading Image").transform.localScale);
        Assert.Equal(0, Get<Image>("Loading Image").color.r);
        Assert.Contains("\"levelUnlock\":90", Saved);
        Frames(170);
        Assert.Equal("W9L10", SceneName);
        Frames(20);
        Assert.Equal("Credits", SceneName);
        NoErrors();
    }

    /// <summary>Main Menu with levelUnlock saved first, which makes the music object.</summary>
    void Menu(int levelUnlock)
    {
        File.WriteAllText(SaveFile, "{\"levelUnlock\":" + levelUnlock + "}");
        Start("Main Menu");
    }

    /// <summary>From the menu through level select to the room: the music comes along.</summary>
    static void ToLevel(int world, int room)
    {
        Run("click Start Button");
        // Ninety frames, 1.5 s, pass after Start Button before the world button is clicked.
        Frames(90);
        Run("click World " + world + " Button");
        Run("click Level " + room);
        Frames(2);
    }

    [Fact]
    public void MusicIsSilentInTheMenuPlaysEachLevelsClipOnAcrossLoadsAndStopsInTheCredits()
    {
        Menu(89);
        Frames(1);
        AudioSource music = Get<AudioSource>("Music(Clone)");
        Assert.Equal("titleScreen", music.clip.name);
        Assert.True(music.isPlaying);
        // In the menu the music plays at volume 0; in a level it takes MusicControl's volume.
        Assert.Equal(0, music.volume);

        ToLevel(9, 9);
        Assert.Equal("W9L9", SceneName);
        Assert.Equal("w9L9", music.clip.name);
        Assert.Equal(Get<MusicControl>("Music(Clone)").volume, music.volume);
        ExitDoor();
        Frames(1);
        // The same AudioSource survives the load from W9L9 to W9L10 and switches to that room's
        // clip.
        Assert.Same(music, Get<AudioSource>("Music(Clone)"));
        Assert.Equal("w9L10", music.clip.name);
        Assert.True(music.isPlaying);

        ExitDoor();
        Frames(190);
        Assert.Equal("Credits", SceneName);
        Assert.False(music.isPlaying);
        NoErrors();
    }

    [Fact]
    public void MenuReportsTheWorldsAndPacksThatTheCountersShowFinished()
    {
        // With counters of 19, 10 and 9 saved, the three listed ids are expected to be reported
        // during Start, before any frame, and the checker object to be gone one frame later.
        File.WriteAllText(SaveFile, "{\"levelUnlock\":19,\"levelUnlockCompanion\":10,\"levelUnlockReset\":9}");
        Start("Main Menu");
        Assert.Equal(new[] { "COMPLETE_WORLD_1", "COMPLETE_WORLD_2", "COMPLETE_LP1_1" }, Social.reported);
        Frames(1);
        Assert.Null(Find("Achievement Check"));
        NoErrors();
    }

    [Fact]
    public void HiddenSpotReportsItsOwnAchievementToLiquid0Only()
    {
        Start("W1L1", () => Kit.Obj("Hidden Spot", null, typeof(BoxCollider2D), typeof(iWasAlwaysThere)).At(20, 1).GetComponent<BoxCollider2D>().isTrigger = true);
        // Liquid 1 touching the spot reports nothing; only Liquid 0 earns ALWAYS_THERE.
        Run("touch \"Liquid 1\" \"Hidden Spot\"");
        Frames(1);
        Assert.Empty(Social.reported);
        Run("touch \"Liquid 0\" \"Hidden Spot\"");
        Frames(1);
        Assert.Equal(new[] { "ALWAYS_THERE" }, Social.reported);
        NoErrors();
    }

    [Fact]
    public void CutsceneFreezesAndMovesThePlayerFadesTheMusicAndGrantsSteamAndW9L1sTakesSummon()
    {
        Menu(10);
        ToLevel(2, 1);
        Assert.Equal("W2L1", SceneName);
        // steamAllowed starts false in W2L1 and is expected to become true only once the cutscene
        // is over.
        Assert.False(UniversalControls.steamAllowed);
        MusicControl music = Get<MusicControl>("Music(Clone)");
        float volume = music.volume;
        Rigidbody2D liquid0 = Get<Rigidbody2D>("Liquid 0");

        Run("touch \"Liquid 0\" \"Steam Ring\"");
        Frames(1);
        // During the cutscene the player is frozen, the cinematic edges appear and the health
        // display is scaled to zero.
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, liquid0.constraints);
        Assert.Equal("Cinematic Edges Appear", Get<Animation>("Cinematic Edges").clipName);
        Assert.Equal(Vector3.zero, Find("Health").transform.localScale);
        Frames(120);
        Assert.True(music.volume <= 0);
        Assert.True(Get<AudioSource>("Steam Ring").isPlaying);
        // Tapping Z while the cutscene runs must not turn Liquid 0 into steam.
        Run("tap Z");
        Assert.False(Get<PlayerLiquidControl>("Liquid 0").isSteam);

        // Eighteen seconds later the cutscene is over: control, constraints and health are back,
        // and the player has been moved to about x 80 to 82.6, y 7 to 7.6.
        Frames(18 * 60);
        Assert.True(UniversalControls.steamAllowed);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, liquid0.constraints);
        Assert.Equal("Cinematic Edges Disappear", Get<Animation>("Cinematic Edges").clipName);
        Assert.Equal(Vector3.one, Find("Health").transform.localScale);
        Assert.InRange(liquid0.transform.position.x, 80f, 82.57f);
        Assert.InRange(liquid0.transform.position.y, 7f, 7.6f);
        Frames(120);
        // Two more seconds bring the music back to its earlier volume, to three decimal places,
        // and the ring's Cinematic component is gone.
        Assert.Equal(volume, music.volume, 3);
        Assert.Null(Find("Steam Ring").GetComponent<Cinematic>());
        Run("press Z");
        Frames(1);
        Assert.True(Get<PlayerLiquidControl>("Liquid 0").isSteam);

        // W9L1 takes the summon away: its key no longer makes a bomb.
        Start("W9L1");
        Assert.True(UniversalControls.summonAllowed);
        Run("touch \"Liquid 0\" \"Summon Ring Loss\"");
        // Twenty seconds after the ring is touched, summonAllowed is false and tapping C makes no
        // bomb.
        Frames(20 * 60);
        Assert.False(UniversalControls.summonAllowed);
        Run("tap C");
        Frames(1);
        Assert.Null(Find("Player Bomb(Clone)"));
        NoErrors();
    }

    [Fact]
    public void EndingSavesRoom90ReportsTheRunAndTheCreditsRollBackToMainMenu()
    {
        // A main volume of 50 is expected to play the credits music at 0.5.
        PlayerPrefs.SetInt("MainVolumeSetting", 50);
        PlayerPrefs.Save();
        RunToTheLastRoom();
        Ending();
        // The ending takes control away and sends the door off at (5, 3).
        Assert.False(Get<UniversalControls>("Canvas").controlAllowed);
        Assert.Equal(new Vector2(5, 3), Get<Rigidbody2D>("Door").linearVelocity);
        Frames(240);
        Assert.True(Get<Text>("Final Text 1").color.a <= 0);
        Assert.Equal("Why did I push it away...", Get<Text>("End Text").text);

        // After 5400 more frames, 90 s, the credits have loaded and the ending has saved 90 and
        // reported three ids.
        Frames(5400);
        Assert.Equal("Credits", SceneName);
        Assert.Contains("\"levelUnlock\":90", Saved);
        Assert.Equal(new[] { "COMPLETE_WORLD_9", "PACIFIST_RUN", "GOD_MODE" }, Social.reported);

        // The credits: the music at the main volume, faded after 30 s, the picture risen and faded, then the menu.
        AudioSource music = Get<AudioSource>("Canvas");
        Assert.Equal(0.5f, music.volume);
        // Thirty seconds in, the subtitle is fully shown and the volume lies between 0.01 and
        // 0.49; 15 s later it is 0 and Cute sits between y -2885.15 and -2885.
        Frames(30 * 60);
        Assert.True(Get<Text>("Sub Title").color.a >= 1);
        Assert.InRange(music.volume, 0.01f, 0.49f);
        Frames(900);
        Assert.Equal(0, music.volume);
        Assert.InRange(Find("Cute").transform.localPosition.y, -2885.15f, -2885f);
        Frames(200);
        Assert.Equal("Main Menu", SceneName);
        Frames(60);
        // One second into the menu the unlock notification is shown at full scale.
        Assert.Equal(Vector3.one, Find("Unlock Notification").transform.localScale);
        NoErrors();
    }

    /// <summary>What the ending reports besides world 9: the pacifist and no-death runs, each from its own flag, and only for a run begun at W1L1.</summary>
    [Theory]
    [InlineData(true, "Lava", "PACIFIST_RUN")]
    [InlineData(true, "Enemy,Weak Point", "GOD_MODE")]
    [InlineData(false, null, null)]
    public void EndingReportsTheRunsAchievementsFromItsFlags(bool fromW1L1, string touches, string earned)
    {
        if (fromW1L1) RunToTheLastRoom();
        else Start("W9L10");
        Engine.Build(() =>
        {
            Kit.Obj("Lava", null, typeof(BoxCollider2D)).Tagged("Lava").At(5, 0.5f);
            GameObject enemy = Kit.Obj("Enemy", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Enemy)).Tagged("Enemy").At(8, 0.5f);
            enemy.GetComponent<Enemy>().deathParticles = Kit.Prefab("Enemy Death Particles", typeof(ParticleSystem));
            Kit.Obj("Weak Point", enemy.transform, typeof(BoxCollider2D), typeof(EnemyWeakPoint)).Tagged("Weak Point").At(0, 0.5f)
                .GetComponent<EnemyWeakPoint>().enemyIsParent = true;
        });
        Frames(1);
        // The player runs into the enemy, then lands on its weak point once it can be hit again.
        foreach (string touched in (touches ?? "").Split(',', System.StringSplitOptions.RemoveEmptyEntries))
        {
            Run("touch \"Liquid 0\" \"" + touched + "\"");
            Frames(90);
        }
        // Touching Lava clears noDeaths and killing the enemy clears noEnemiesKilled; with touches
        // null both stay true, yet that W9L10-only run earns nothing beyond world 9.
        Assert.Equal(touches != "Lava", AchievementManager.noDeaths);
        Assert.Equal(touches == null || touches == "Lava", AchievementManager.noEnemiesKilled);

        Ending();
        // 5700 frames cover the 5640 that the other ending test needed to reach the credits.
        Frames(5700);
        Assert.Equal("Credits", SceneName);
        Assert.Equal(earned == null ? new[] { "COMPLETE_WORLD_9" } : new[] { "COMPLETE_WORLD_9", earned }, Social.reported);
        NoErrors();
    }
}
