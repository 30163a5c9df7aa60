/*
 * Writes a save file, then drives level select in Main Menu with clicks, checking which buttons
 * read Locked and which scene each click loads. SaveUnlocks must run before Start so the menu
 * reads its counters at launch. LevelSelect clicks Start, waits for the entry, and can open a
 * pack. The main worlds follow levelUnlock, the companion pack levelUnlockCompanion and the reset
 * pack levelUnlockReset.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>Level select in "Main Menu": entered from Start, its packs and worlds, locked levels, and loading a level.</summary>
public class LevelSelectTests : GameTest
{
    void SaveUnlocks(int levelUnlock, int companion = 0, int reset = 0)
    {
        // Replaces the whole save file with just these three counters.
        File.WriteAllText(SaveFile,
            "{\"levelUnlock\":" + levelUnlock + ",\"levelUnlockCompanion\":" + companion + ",\"levelUnlockReset\":" + reset + "}");
    }

    static string Label(string name) { return Get<Text>(name).text; }

    /// <summary>The menu with level select entered and, when pack is given, that pack selected.</summary>
    void LevelSelect(string pack = null)
    {
        Start("Main Menu");
        Run("click Start Button");
        // The entry needs 90 frames to finish, and opening a pack needs 120 more.
        Frames(90);
        if (pack == null) return;
        Run("click " + pack);
        Frames(120);
    }

    [Fact]
    public void OpenLevelLoadsLockedLevelStaysAndLockedPackReadsLocked()
    {
        // With levelUnlock 12, World 2's Level 3 is open and Level 4 is locked, while pack 1 reads
        // Locked.
        SaveUnlocks(12);
        LevelSelect();
        Assert.Equal("Locked", Label("Level Pack 1 Button Text"));
        Run("click World 2 Button");
        Assert.Equal("World 2", Label("World Name"));
        Assert.Equal("Room 3", Label("Level 3 Text"));
        Assert.Equal("Locked", Label("Level 4 Text"));

        // Clicking a locked level only shows Locked as the loading text, and Main Menu stays
        // loaded.
        Run("click Level 4");
        Frames(2);
        Assert.Equal("Locked", Label("Loading Text"));
        Assert.Equal("Main Menu", SceneName);

        Run("click Level 3");
        Frames(1);
        Assert.Equal("W2L3", SceneName);
    }

    [Fact]
    public void CancelWaitsForTheEntryAndLeavingAnotherPackBringsBackTheMainLists()
    {
        SaveUnlocks(89);
        LevelSelect();
        Run("click Level Pack 1 Button");
        Frames(120);
        Assert.Equal("Phase 1", Label("World Name"));

        // Cancel after the entry leaves level select. Within 200 frames the canvas is gone and the
        // title screen is back at full height.
        Run("tap Cancel");
        Frames(200);
        Assert.Null(Find("Level Select Canvas"));
        Assert.Equal(1, Find("Title Screen").transform.localScale.y);

        Run("click Start Button");
        Run("tap Cancel"); // the entry has not ended: Cancel does nothing
        Frames(90);
        // Re-entering after leaving a pack shows World 1's main levels again, with no companion
        // levels.
        Assert.Equal("World 1", Label("World Name"));
        Assert.NotNull(Find("Level 1"));
        Assert.Null(Find("Companion Level 1"));

        // On a phone, leaving selects the hidden Level 1.
        Environment.SetEnvironmentVariable(UnityEngine.Application.PlatformVariable, "Android");
        LevelSelect();
        Run("click Level Select Back Button");
        Frames(200);
        Assert.Null(Find("Level Select Canvas"));
        Assert.Equal("Level 1", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        NoErrors();
    }

    [Theory]
    [InlineData("Level Pack 1 Button", "World 2 Companion Button", 12, 0, "Companion Level 3", "LP1L13", "Companion Level 4")]
    [InlineData("Level Pack 2 Button", null, 0, 3, "Reset Level 7", "LP2L7", "Reset Level 6")]
    public void EachPackReadsItsOwnCounter(string pack, string world, int companion, int reset, string open, string scene, string locked)
    {
        // Each row gives the pack under test a low counter and the other pack a different one, so
        // a wrong counter would lock or open the wrong button.
        SaveUnlocks(89, companion, reset);
        LevelSelect(pack);
        if (world != null) Run("click " + world);
        Assert.Equal("Locked", Label(locked + " Text"));
        Assert.NotEqual("Locked", Label(open + " Text"));

        Run("click " + locked);
        Frames(1);
        Assert.Equal("Main Menu", SceneName);
        Run("click " + open);
        Frames(1);
        Assert.Equal(scene, SceneName);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(9)]
    public void ResetPackOpensFromTheVoidBackwards(int reset)
    {
        SaveUnlocks(89, 0, reset);
        LevelSelect("Level Pack 2 Button");
        // With reset 0, levels 1 to 9 read Locked and 10 reads Void. With reset 9, levels 1 to 9
        // read "World k". The lowest open level is 10 minus reset.
        string[] expected = Enumerable.Range(1, 10).Select(k => k == 10 ? "Void" : k < 10 - reset ? "Locked" : "World " + k).ToArray();
        Assert.Equal(expected, Enumerable.Range(1, 10).Select(k => Label("Reset Level " + k + " Text")).ToArray());

        Run("click Reset Level " + (10 - reset));
        Frames(1);
        Assert.Equal("LP2L" + (10 - reset), SceneName);
    }
}
