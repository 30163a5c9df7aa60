/*
 * Follows the title flow: Setup to Intro to Main Menu, screens that slide between 0 and
 * screenAwayYAxis within 45 frames, the one-time unlock notice, exit, and the key-wait loader. Y
 * reads an object's local height to show which screen is in view, and SavedPref stores a
 * preference before Start so that the scene reads it on load.
 */
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TitleScreenTests : GameTest
{
    static float Y(string name) { return Find(name).transform.localPosition.y; }

    static void SavedPref(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }

    [Fact]
    public void BootGoesFromSetupThroughIntroToMainMenuWithOneMusic()
    {
        Start("Setup");
        // Setup hands over to Intro during the start itself.
        Assert.Equal("Intro", SceneName);
        Frames(30);
        Assert.True(Get<AudioSource>("Intro").isPlaying);
        Assert.True(Get<Animation>("Triangle 1").isPlaying);
        // The loading text stays at zero scale while the intro plays.
        Assert.Equal(Vector3.zero, Find("Loading Text").transform.localScale);

        Frames(200);
        Assert.Equal("Main Menu", SceneName);
        Assert.Contains("(" + Application.version + ")", Get<UnityEngine.UI.Text>("Copyright").text);
        // Reloading Main Menu must not add a second music object; Assert.Single requires exactly
        // one.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Main Menu");
        Frames(2);
        Assert.Single(Engine.AllObjects, g => g.name == "Music(Clone)");
        NoErrors();
    }

    [Theory]
    [InlineData("Credits Button", "Credits Screen", "Credits Back Button")]
    [InlineData("Settings Button", "Setting Screen", "Settings Back Button")]
    [InlineData("Extras Button", "Extras Screen", "Close Extras Screen Button")]
    public void ScreenSlidesInAndBackByItsButtonAndByCancel(string open, string screen, string back)
    {
        SavedPref("LevelUnlock", 89); // the Extras button shows from here on
        Start("Main Menu");
        Run("click " + open);
        Frames(45);
        Assert.Equal(0, Y(screen));
        Assert.Equal(TitleScreen.screenAwayYAxis, Y("Title Screen"));

        Run("click " + back);
        Frames(45);
        Assert.Equal(TitleScreen.screenAwayYAxis, Y(screen));
        Assert.Equal(0, Y("Title Screen"));

        Run("click " + open);
        Frames(45);
        // Cancel sends the open screen back just as its back button does.
        Run("tap Cancel");
        Frames(45);
        Assert.Equal(TitleScreen.screenAwayYAxis, Y(screen));
        Assert.Equal(0, Y("Title Screen"));
        NoErrors();
    }

    [Fact]
    public void KeyMappingSlidesInFromSettingsAndBack()
    {
        Start("Main Menu");
        Run("click Settings Button");
        Frames(45);
        Run("click Key Mapping Button");
        Frames(45);
        Assert.Equal(0, Y("Key Mapping Screen"));
        Assert.Equal(TitleScreen.screenAwayYAxis, Y("Setting Screen"));

        Run("click Mapping Apply Button");
        Frames(45);
        // Mapping Apply returns to the settings screen, not to the title.
        Assert.Equal(TitleScreen.screenAwayYAxis, Y("Key Mapping Screen"));
        Assert.Equal(0, Y("Setting Screen"));
        NoErrors();
    }

    [Fact]
    public void UnlockNoticeShowsOnceAndDoneRemovesIt()
    {
        SavedPref("ShowUnlockMessage", 1);
        Start("Main Menu");
        Assert.Equal(Vector3.zero, Find("Unlock Notification").transform.localScale);
        Frames(70);
        // After 70 frames the notice is at full size, its Done button is selected, and the flag is
        // already cleared, so later starts skip it.
        Assert.Equal(Vector3.one, Find("Unlock Notification").transform.localScale);
        Assert.Same(Find("Unlock Notification Done Button"), EventSystem.current.currentSelectedGameObject);
        Assert.Equal(0, PlayerPrefs.GetInt("ShowUnlockMessage"));

        Run("click Unlock Notification Done Button");
        Frames(1);
        Assert.Null(Find("Unlock Notification"));

        Restart("Main Menu");
        Frames(70);
        // After the restart the cleared flag keeps the notice at zero scale.
        Assert.Equal(Vector3.zero, Find("Unlock Notification").transform.localScale);
        NoErrors();
    }

    [Fact]
    public void ExitButtonQuitsOffLinux()
    {
        Start("Main Menu");
        Application.platform = RuntimePlatform.WindowsPlayer; // the Linux branch kills the process
        Assert.False(Engine.quitRequested);
        Run("click Exit Button");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void LoadTitleScreenLoadsMainMenuOnSpace()
    {
        Start("Loader");
        // A Loader object is added to the running scene; it logs its prompt and waits without
        // loading anything.
        Engine.Build(() => Kit.Obj("Loader", null, typeof(LoadTitleScreen)));
        Frames(5);
        Assert.Contains("Press a key to start", Log);
        Assert.Equal("Loader", SceneName);

        Run("tap Space");
        // The Space tap loads Main Menu within the same step, before any further frames.
        Assert.Equal("Main Menu", SceneName);
        NoErrors();
    }
}
