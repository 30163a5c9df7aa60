/*
 * Checks three Main Menu panels: a news pop-up fed by a news server, the extras screen and the age
 * gate. The news tests depend on outside state: a server process started by the host, and an
 * environment variable that redirects web requests. Each news test restores that state in a
 * finally block. The PlayerPrefs values NewsVersion and LevelUnlock decide what the menu shows.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's news pop-up, extras screen and age gate.</summary>
public class MenuPanelsTests : GameTest
{
    /// <summary>
    /// Shown means Find returns an object, and the extras test compares sets of panel names with
    /// it.
    /// </summary>
    static bool Shown(string name) { return Find(name) != null; }

    [Fact]
    public void NewNewsVersionPopsUpTheServedNewsOnceAndItsLinkOpens()
    {
        // .ci/run serves the news; run alone, the test starts the host's server itself.
        System.Diagnostics.Process server = Host.Program.StartNewsServer();
        // The server is stopped in finally, so a failing assertion still ends the process.
        try { ServedNewsPopsUpOnce(); }
        finally { Host.Program.StopNewsServer(server); }
    }

    void ServedNewsPopsUpOnce()
    {
        Start("Main Menu");
        Frames(3);
        // Three frames after start, the pop-up shows the served version, text and link label. The
        // Done button holds focus, and NewsVersion 1 is stored.
        Assert.True(Shown("News Notification"));
        Assert.Equal("Version 1", Get<Text>("Title").text);
        Assert.Equal("Ten new rooms are out.", Get<Text>("Text").text);
        Assert.Equal("Read more", Get<Text>("Link").text);
        Assert.Same(Find("News Notification Done Button"), EventSystem.current.currentSelectedGameObject);
        Assert.Equal(1, PlayerPrefs.GetInt("NewsVersion"));
        Run("click Link");
        // Clicking the link is checked through the OpenURL line it writes to the log.
        Assert.Contains("OpenURL: https://studio.example/news/1", Log);
        Run("click News Notification Done Button");
        Assert.False(Shown("News Notification"));

        // After a restart the stored NewsVersion matches the served one, so no pop-up appears.
        Restart("Main Menu");
        Frames(3);
        Assert.False(Shown("News Notification"));
        NoErrors();
    }

    [Fact]
    public void NewsServerDownLogsTheErrorAndShowsNothing()
    {
        // The current redirect is saved for the finally block. Binding port 0 gets a free port
        // from the system, and stopping the listener leaves nothing on it, so the news request
        // cannot connect.
        string served = Environment.GetEnvironmentVariable(UnityWebRequest.RedirectVariable);
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int closedPort = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // The news address is redirected to that closed port only while the menu starts.
        Environment.SetEnvironmentVariable(UnityWebRequest.RedirectVariable, "https://game-news.example=http://" + IPAddress.Loopback + ":" + closedPort);
        try
        {
            Start("Main Menu");
            Frames(3);
        }
        finally { Environment.SetEnvironmentVariable(UnityWebRequest.RedirectVariable, served); }
        // The failure is logged as a ConnectionError, nothing pops up and NewsVersion stays 0.
        Assert.Contains("Error: Failed to fetch news version: ConnectionError", Log);
        Assert.False(Shown("News Notification"));
        Assert.Equal(0, PlayerPrefs.GetInt("NewsVersion"));
        NoErrors();
    }

    [Fact]
    public void ExtrasTabsShowOnePanelSongsPlayOverMutedMenuMusicAndTestLevelsLoad()
    {
        string[] panels = { "Test Levels Content", "Unused Music Content", "Development Notes Content", "Cat Content", "2 Years Later Content" };
        PlayerPrefs.SetInt("LevelUnlock", 89); // the Extras button shows from here on
        PlayerPrefs.Save();
        Start("Main Menu");
        Run("click Extras Button");
        // After 45 frames only the first panel, Test Levels, is shown, and each tab button leaves
        // exactly one panel present.
        Frames(45);
        Assert.Equal(panels.Take(1), panels.Where(Shown));
        Run("click Unused Music Button");
        Assert.Equal(panels.Skip(1).Take(1), panels.Where(Shown));

        // A song plays from the Extras Screen's own source while Menu Music is muted, and stopping
        // reverses both.
        Run("click Play Song 3 Button");
        AudioSource song = Get<AudioSource>("Extras Screen"), menuMusic = Get<AudioSource>("Menu Music");
        Assert.True(song.isPlaying && menuMusic.mute);
        Assert.Equal("Song 3", song.clip.name);
        Run("click Stop Songs Button");
        Assert.False(song.isPlaying || menuMusic.mute);

        Run("click 2 Years Later Button");
        Run("click Story Button");
        Assert.Contains("OpenURL: https://story.example/post/two-years-later-index", Log);
        // The Office test level loads even though the log reports it has no builder. The Game
        // level is tried after a restart.
        Run("click Test Levels Button");
        Run("click Test Level Office Button");
        Frames(1);
        Assert.Equal("Office", SceneName);
        Assert.Contains("Scene \"Office\" has no builder", Log);

        Restart("Main Menu");
        Run("click Extras Button");
        Frames(45);
        Run("click Test Level Game Button");
        Frames(1);
        Assert.Equal("Game", SceneName);
        NoErrors();
    }

    [Fact]
    public void AgeGateShowsQuestionMarkThenTheSliderValueOrItsMaximumPlus()
    {
        // Until the slider is set, the label reads ? and confirm is disabled. At 12 the label
        // shows 12 and confirm is enabled, and at 18 it shows 18+.
        Start("Main Menu");
        Text label = Get<Text>("Age Text");
        Button confirm = Get<Button>("Age Confirm Button");
        Assert.Equal("?", label.text);
        Assert.False(confirm.interactable);

        Run("set Age Slider 12");
        Assert.Equal("12", label.text);
        Assert.True(confirm.interactable);
        Run("set Age Slider 18");
        Assert.Equal("18+", label.text);
        NoErrors();
    }
}
