/*
 * Drives an extras screen with five content panels, of which one is shown at a time. Each Select
 * method hides all panels, shows one, then points the right-navigation of six side buttons at that
 * panel's first control, so keyboard or controller navigation can move into it. Other methods load
 * scenes, open a web page, or play one of four songs on a separate AudioSource while the menu
 * music is muted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ExtrasScreenScript : MonoBehaviour
{

    public AudioSource a;
    public AudioSource menuMusic;

    public GameObject testLevelsContent;
    public GameObject unusedMusicContent;
    public GameObject devNotesContent;
    public GameObject catContent;
    public GameObject twoYearsLaterContent;

    public AudioClip song1, song2, song3, song4;

    // Use this for initialization
    public void Start()
    {
        // The Test Levels panel is the one shown on entry.
        SelectTestLevels();
    }

    public void DisableAllContent()
    {
        testLevelsContent.SetActive(false);
        unusedMusicContent.SetActive(false);
        devNotesContent.SetActive(false);
        catContent.SetActive(false);
        twoYearsLaterContent.SetActive(false);
    }

    /// <summary>
    /// Navigation is a struct, so each button's copy is changed and assigned back; changing the
    /// copy alone would have no effect. The buttons are found by name and must be active, and a
    /// null target clears the right link.
    /// </summary>
    void SetNavigations(Selectable target)
    {
        Navigation testLevelsNav = GameObject.Find("Test Levels Button").GetComponent<Button>().navigation;
        testLevelsNav.selectOnRight = target;
        GameObject.Find("Test Levels Button").GetComponent<Button>().navigation = testLevelsNav;

        Navigation unusedMusicNav = GameObject.Find("Unused Music Button").GetComponent<Button>().navigation;
        unusedMusicNav.selectOnRight = target;
        GameObject.Find("Unused Music Button").GetComponent<Button>().navigation = unusedMusicNav;

        Navigation devNotesNav = GameObject.Find("Development Notes Button").GetComponent<Button>().navigation;
        devNotesNav.selectOnRight = target;
        GameObject.Find("Development Notes Button").GetComponent<Button>().navigation = devNotesNav;

        Navigation catNav = GameObject.Find("Cat Button").GetComponent<Button>().navigation;
        catNav.selectOnRight = target;
        GameObject.Find("Cat Button").GetComponent<Button>().navigation = catNav;

        Navigation closeNav = GameObject.Find("Close Extras Screen Button").GetComponent<Button>().navigation;
        closeNav.selectOnRight = target;
        GameObject.Find("Close Extras Screen Button").GetComponent<Button>().navigation = closeNav;

        Navigation twoYearsNav = GameObject.Find("2 Years Later Button").GetComponent<Button>().navigation;
        twoYearsNav.selectOnRight = target;
        GameObject.Find("2 Years Later Button").GetComponent<Button>().navigation = twoYearsNav;
    }

    public void SelectTestLevels()
    {
        DisableAllContent();
        // The panel is activated before SetNavigations because GameObject.Find does not return the
        // target button while its panel is inactive.
        testLevelsContent.SetActive(true);

        SetNavigations(GameObject.Find("Test Level Game Button").GetComponent<Button>());
    }
    public void SelectUnusedMusic()
    {
        DisableAllContent();
        unusedMusicContent.SetActive(true);

        SetNavigations(GameObject.Find("Play Song 1 Button").GetComponent<Button>());
    }

    public void SelectDevNotes()
    {
        DisableAllContent();
        devNotesContent.SetActive(true);
        SetNavigations(null);
    }

    public void SelectCat()
    {
        DisableAllContent();
        catContent.SetActive(true);
        SetNavigations(null);
    }

    public void SelectTwoYearsLater()
    {
        DisableAllContent();
        twoYearsLaterContent.SetActive(true);

        SetNavigations(GameObject.Find("Story Button").GetComponent<Button>());
    }
    
    public void LoadOfficeLevel()
    {
        SceneManager.LoadScene("Office");
    }

    public void LoadGameTestLevel()
    {
        SceneManager.LoadScene("Game");
    }

    public void PlaySong1()
    {
        // Muting rather than stopping keeps the menu music running in place, so StopAllSongs only
        // has to unmute it.
        menuMusic.mute = true;
        // Setting a new clip and calling Play replaces whatever song the shared source was
        // playing.
        a.clip = song1;
        a.Play();
    }

    public void PlaySong2()
    {
        menuMusic.mute = true;
        a.clip = song2; a.Play();
    }

    public void PlaySong3()
    {
        menuMusic.mute = true;
        a.clip = song3; a.Play();
    }

    public void PlaySong4()
    {
        menuMusic.mute = true;
        a.clip = song4; a.Play();
    }

    public void StopAllSongs()
    {
        // This reverses any PlaySong method: it stops the shared source and restores the menu
        // music.
        a.Stop();
        menuMusic.mute = false;
    }

	public void ReadStory()
	{
		Application.OpenURL ("https://story.example/post/two-years-later-index");
	}
}
