/*
 * Runs the game's title menu. Start prepares volume, music, platform-specific objects, controller
 * navigation links and unlock-dependent buttons, and the other methods animate between the title,
 * credits, settings, key-mapping, extras and level-select screens. A side screen is hidden at
 * local y = screenAwayYAxis and shown at y = 0, and Update relies on that exact 0 to decide which
 * screen the Cancel button closes. Level select is opened by RealStartButton, switched between
 * three level packs by the Select…PackReal coroutines and closed by ExitLevelSelect. All of these
 * set playingMenuAnimation while they run, and the pack switches also turn off the EventSystem's
 * navigation events. Most objects are looked up by name with GameObject.Find, which only returns
 * active objects, so each lookup depends on what earlier steps left active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class TitleScreen : MonoBehaviour {
    /// <summary>
    /// Reassigned by name in Start and deactivated at the end of ExitLevelSelect; once it is
    /// inactive, this field is the only way the code reaches it, since GameObject.Find skips
    /// inactive objects.
    /// </summary>
    public GameObject levelSelectCanvas;
    /// <summary>
    /// Prefab instantiated in Start only when no object named "Music(Clone)" is present yet.
    /// </summary>
    public GameObject musicObject;
    /// <summary>
    /// One level list and one world list per pack; the Select coroutines write pack 0, 1 and 2 for
    /// default, companion and reset. The shown pair rests at x = -100 for levels and x = 0 for
    /// worlds, while the other pairs are pushed to -1000 and 1000 and deactivated.
    /// </summary>
    public RectTransform levelListDefault;
    public RectTransform levelListCompanion;
    public RectTransform levelListReset;
    public RectTransform worldList;
    public RectTransform worldListCompanion;
    public RectTransform worldListReset;
    /// <summary>
    /// Slides to x = 0 when level select opens and to x = -1000 when it closes.
    /// </summary>
    public RectTransform packList;
    /// <summary>
    /// Shown at x = 200 and hidden at x = 700.
    /// </summary>
    public RectTransform worldInfo;
    /// <summary>
    /// Moved vertically for the side screens (0 shown, screenAwayYAxis hidden) and scaled between 1
    /// and 0 for level select.
    /// </summary>
    public RectTransform titleScreen;
    public RectTransform creditsScreen;
    public RectTransform settingsScreen;
    public RectTransform keyMappingScreen;
    public RectTransform extrasScreen;
    /// <summary>
    /// Its alpha is eased toward 0.8 while level select opens and lowered by a fixed 0.05 per frame
    /// while it closes.
    /// </summary>
    public Image levelSelectBG;
    /// <summary>
    /// Multiplied by Time.deltaTime to give the Lerp fraction in every animation here. Because the
    /// field is static, it is shared by all instances and keeps its value across reloads of the
    /// scene. ExitLevelSelect sets it to 40 or 1e10, and the larger value makes the fraction clamp
    /// to 1, so every eased step lands on its target in one frame.
    /// </summary>
    public static float menuAnimationSpeed = 40;
    /// <summary>
    /// Local y at which a hidden side screen waits; the title screen moves here while a side screen
    /// is shown.
    /// </summary>
    public static int screenAwayYAxis = 800;
    /// <summary>
    /// Fixed frame count of each side-screen slide; after that many frames the position is snapped
    /// to the target, whatever distance remains.
    /// </summary>
    public static int loopAmount = 20;
    /// <summary>
    /// True while a level-select transition runs; the three public pack selectors refuse to start
    /// while it is set.
    /// </summary>
    public bool playingMenuAnimation = false;
    public GameObject unlockNotification;
    public GameObject newsNotification;
    public GameObject mobileAdOptionsButton;

    public void Awake() {
        // Done in Awake, which Unity runs before any Start, so the button is already off when
        // Start and the first frame run.
        mobileAdOptionsButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Setup for each load of the menu scene. Objects are found by name, so a lookup only succeeds
    /// if earlier steps left its object active.
    /// </summary>
    public void Start() {
        // In case of certain soft boot hard boot combos, the game will take control of BGM rather than main menu. In such case, mute the invalid BGM.
        AudioListener.volume = 0;
        // In case the menu is reloaded during the pause menu.
        Time.timeScale = 1;

        Cursor.visible = true;

        GameObject.Find("Copyright").GetComponent<Text>().text = "© 2015 GarvoRix Ltd. (" + Application.version + ")";

        // Called explicitly so it runs here, before the levelUnlock checks below read Save
        // Progress; Unity may still make its own Start call on that component as well.
        GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>().Start();

        // The setting is stored as an integer percentage, so 75 gives 0.75. A missing key gives
        // full volume, 1. Either way this replaces the 0 set above.
        AudioListener.volume = PlayerPrefs.HasKey("MainVolumeSetting") ? PlayerPrefs.GetInt("MainVolumeSetting") / 100.0f : 1;
        // At 89 or more the Player object is removed and Extras stays. Below 89, Extras is hidden
        // and Start and Settings are linked to each other directly.
        if (GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock >= 89) {
            Destroy(GameObject.Find("Player"));
        }
        else {
            GameObject.Find("Extras Button").SetActive(false);
            // Only non-null arguments are applied, so Start gains just a down link and Settings
            // just an up link; their other directions keep whatever was set on the buttons.
            SetNavigation(GameObject.Find("Start Button").GetComponent<Button>(), null, GameObject.Find("Settings Button").GetComponent<Button>(), null, null);
            SetNavigation(GameObject.Find("Settings Button").GetComponent<Button>(), GameObject.Find("Start Button").GetComponent<Button>(), null, null, null);
        }

        // Sometimes after a soft boot, elements of the title screen would fail to update. This repositions the main canvas to update those elements.
        GameObject canvas = GameObject.Find("Canvas");
        canvas.SetActive(false);
        canvas.SetActive(true);
        // And this updates the keybindings in the settings screen, in case of rebinds during a soft boot.
        settingsScreen.gameObject.SetActive(false);
        settingsScreen.gameObject.SetActive(true);

        // This is used to make sure that the screens, aside from the title screen, are out of position. Because Unity is weird sometimes.
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, 0, titleScreen.localPosition.z);
        creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, screenAwayYAxis, creditsScreen.localPosition.z);
        settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, screenAwayYAxis, settingsScreen.localPosition.z);
        extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, screenAwayYAxis, extrasScreen.localPosition.z);

        // Unity names instantiated copies with a "(Clone)" suffix, and a missing object converts
        // to false, so the prefab is created only when no copy exists. Otherwise Play is called on
        // the copy already in the scene.
        if (GameObject.Find("Music(Clone)") == false) {
            Instantiate(musicObject);
        }
        else {
            GameObject.Find("Music(Clone)").GetComponent<AudioSource>().Play();
        }

        // Disable GameJolt object on Android and PC
        Destroy(GameObject.Find("Sign In GameJolt"));
        Destroy(GameObject.Find("GameJoltAPI"));
        // On desktop, the mobile sign-in object and its two loading screens are destroyed. On
        // mobile, the Exit button is kept in the scene but moved 10000 units up, out of view, and
        // the map-controls object is destroyed.
        if (!Application.isMobilePlatform) {
            Destroy(GameObject.Find("Sign In Google Play"));
            Destroy(GameObject.Find("GPGS Loading Screen"));
            Destroy(GameObject.Find("GPGS Cloud Loading Screen"));
        }
        else {
            GameObject.Find("Exit Button").GetComponent<RectTransform>().position += new Vector3(0, 10000);
            Destroy(GameObject.Find("Map Controls"));
        }

        // With a controller connected off mobile, Start gets focus straight away, giving
        // navigation a place to begin.
        if (Input.GetJoystickNames().Length != 0 && !Application.isMobilePlatform) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
        // Pressing down from any default-pack world tab lands on Level 1; the other directions
        // keep their authored links.
        SetNavigation(GameObject.Find("World 1 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 2 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 3 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 4 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 5 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 6 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 7 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 8 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        SetNavigation(GameObject.Find("World 9 Button").GetComponent<Button>(), null, GameObject.Find("Level 1").GetComponent<Button>(), null, null);
        // If any companion world button or Companion Level 1 is not found, GetComponent on the
        // null result throws. The empty catch swallows it, skips the remaining companion links and
        // lets Start continue.
        try {
            SetNavigation(GameObject.Find("World 1 Companion Button").GetComponent<Button>(), null, GameObject.Find("Companion Level 1").GetComponent<Button>(), null, null);
            SetNavigation(GameObject.Find("World 2 Companion Button").GetComponent<Button>(), null, GameObject.Find("Companion Level 1").GetComponent<Button>(), null, null);
            SetNavigation(GameObject.Find("World 3 Companion Button").GetComponent<Button>(), null, GameObject.Find("Companion Level 1").GetComponent<Button>(), null, null);
        } catch {}
        // Pressing up from each pack button goes to Level 10 of the default list; the pack
        // coroutines rewrite these links when another pack is shown.
        SetNavigation(GameObject.Find("Level Pack 0 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 1 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 2 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        // Looked up by name, replacing any reference set in the inspector; this has to happen
        // while the canvas is active, or Find returns null.
        levelSelectCanvas = GameObject.Find("Level Select Canvas");

        // Unlocking stuff based on what the player has unlocked.
        if (GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock < 89) {
            Destroy(GameObject.Find("Extras Button"));
            SetNavigation(GameObject.Find("Start Button").GetComponent<Button>(), null, GameObject.Find("Settings Button").GetComponent<Button>(), null, null);
            SetNavigation(GameObject.Find("Settings Button").GetComponent<Button>(), GameObject.Find("Start Button").GetComponent<Button>(), null, null, null);

            // Each line reads the button's local position and writes it back with y raised by 25,
            // keeping x and z.
            GameObject.Find("Settings Button").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("Settings Button").GetComponent<RectTransform>().localPosition.x, GameObject.Find("Settings Button").GetComponent<RectTransform>().localPosition.y + 25, GameObject.Find("Settings Button").GetComponent<RectTransform>().localPosition.z);
            GameObject.Find("Credits Button").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("Credits Button").GetComponent<RectTransform>().localPosition.x, GameObject.Find("Credits Button").GetComponent<RectTransform>().localPosition.y + 25, GameObject.Find("Credits Button").GetComponent<RectTransform>().localPosition.z);
            GameObject.Find("Exit Button").GetComponent<RectTransform>().localPosition = new Vector3(GameObject.Find("Exit Button").GetComponent<RectTransform>().localPosition.x, GameObject.Find("Exit Button").GetComponent<RectTransform>().localPosition.y + 25, GameObject.Find("Exit Button").GetComponent<RectTransform>().localPosition.z);

            GameObject.Find("Level Pack 1 Button").GetComponent<Button>().interactable = false;
            GameObject.Find("Level Pack 2 Button").GetComponent<Button>().interactable = false;
            GameObject.Find("Level Pack 1 Button Text").GetComponent<Text>().text = "Locked";
            GameObject.Find("Level Pack 2 Button Text").GetComponent<Text>().text = "Locked";

            // Navigation is a struct, so it is copied, edited and assigned back; setting a field
            // on the property directly would not compile. SetNavigation cannot be used here
            // because it ignores null arguments.
            Navigation navigation = GameObject.Find("Level Pack 0 Button").GetComponent<Button>().navigation;
            navigation.selectOnLeft = null;
            navigation.selectOnRight = null;
            GameObject.Find("Level Pack 0 Button").GetComponent<Button>().navigation = navigation;
        }

        // On mobile, Section 1 is removed and Sections 2, 3 and 4 are placed at x = -200, 0 and
        // 200, keeping their y and z.
        if (Application.isMobilePlatform) {
            Destroy(GameObject.Find("Section 1"));
            GameObject.Find("Section 2").GetComponent<RectTransform>().localPosition = new Vector3(-200, GameObject.Find("Section 2").GetComponent<RectTransform>().localPosition.y, GameObject.Find("Section 2").GetComponent<RectTransform>().localPosition.z);
            GameObject.Find("Section 3").GetComponent<RectTransform>().localPosition = new Vector3(0, GameObject.Find("Section 3").GetComponent<RectTransform>().localPosition.y, GameObject.Find("Section 3").GetComponent<RectTransform>().localPosition.z);
            GameObject.Find("Section 4").GetComponent<RectTransform>().localPosition = new Vector3(200, GameObject.Find("Section 4").GetComponent<RectTransform>().localPosition.y, GameObject.Find("Section 4").GetComponent<RectTransform>().localPosition.z);
        }

        // A stored value of 1 queues the notification; GetInt returns 0 for a missing key, so by
        // default nothing is shown.
        if (PlayerPrefs.GetInt("ShowUnlockMessage") == 1) {
            StartCoroutine(ShowUnlockNotification());
        }
        // On every non-mobile platform Start is selected again at the end, whether or not a
        // controller is connected.
        if (!Application.isMobilePlatform) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
    }

    /// <summary>
    /// Copies the struct, overwrites only the directions whose argument converts to true, and
    /// writes it back. A null or destroyed Selectable converts to false and leaves that direction
    /// unchanged, so this method can add or replace links but never clear one.
    /// </summary>
    private void SetNavigation(Selectable selectable, Selectable up, Selectable down, Selectable left, Selectable right) {
        Navigation navigation = selectable.navigation;
        if (up) {
            navigation.selectOnUp = up;
        }
        if (down) {
            navigation.selectOnDown = down;
        }
        if (left) {
            navigation.selectOnLeft = left;
        }
        if (right) {
            navigation.selectOnRight = right;
        }
        selectable.navigation = navigation;
    }

    /// <summary>
    /// Waits one second of scaled time; Start has set timeScale to 1. The flag is cleared and saved
    /// before the panel appears, so the message shows once even if Done is never pressed. The panel
    /// is then shown by setting its scale to 1, and its Done button gets focus.
    /// </summary>
    public IEnumerator ShowUnlockNotification() {
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetInt("ShowUnlockMessage", 0);
        PlayerPrefs.Save();
        GameObject.Find("Unlock Notification").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GameObject.Find("Unlock Notification Done Button").GetComponent<Button>().Select();
    }
    /// <summary>
    /// Removes the panel and, off mobile with a controller, returns focus to Start. It also clears
    /// and saves the flag, just as ShowUnlockNotification does.
    /// </summary>
    public void DestroyUnlockNotification() {
        Destroy(GameObject.Find("Unlock Notification"));
        if (Input.GetJoystickNames().Length != 0 && !Application.isMobilePlatform) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }

        PlayerPrefs.SetInt("ShowUnlockMessage", 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Cancel closes whichever side screen sits at exactly y = 0. The show coroutines snap to
    /// exactly 0 only at their end, so a screen still sliding in does not match. Level select is
    /// closed only when its canvas is active, changeBackgroundColor is true (set at the end of
    /// RealStartButton, cleared by ExitLevelSelect) and navigation events are on (they are off
    /// during a pack switch).
    /// </summary>
    public void Update() {
        if (Input.GetButtonDown("Cancel")) {
            if (creditsScreen.localPosition.y == 0) {
                StartCoroutine(CreditsBackButton());
            }
            if (settingsScreen.localPosition.y == 0) {
                StartCoroutine(SettingsBackButton());
            }
            if (extrasScreen.localPosition.y == 0) {
                StartCoroutine(ExtrasBackButton());
            }
            if (GameObject.Find("Level Select Canvas") && GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor && GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents) {
                StartCoroutine(ExitLevelSelect());
            }
        }
    }

    /// <summary>
    /// Entry point that only wraps RealStartButton in StartCoroutine.
    /// </summary>
    public void StartButton() {
        StartCoroutine(RealStartButton());
    }
    // Only here to hack in transition in animation
    public IEnumerator RealStartButton() {
        // Marks the menu busy, activates the level-select canvas and refreshes locked levels
        // before anything moves.
        playingMenuAnimation = true;
        levelSelectCanvas.SetActive(true);
        levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = false;
        levelSelectCanvas.gameObject.GetComponent<LevelSelectMenu>().CheckForLockedLevels();
        // From a scale of 1, with speed 40 at 60 fps the fraction is about 0.67 per frame, so x
        // goes to 0.33, 0.11, 0.037, 0.012 and 0.004. At that fifth frame it is under 0.01, so
        // both axes snap to 0 and the loop ends. The background alpha eases toward 0.8 in the same
        // frames, at about a sixth of the remaining gap per frame.
        while (titleScreen.localScale.y != 0) {
            titleScreen.localScale = new Vector3(Mathf.Lerp(titleScreen.localScale.x, 0, menuAnimationSpeed * Time.deltaTime), Mathf.Lerp(titleScreen.localScale.y, 0, menuAnimationSpeed * Time.deltaTime), titleScreen.localScale.z);
            if (titleScreen.localScale.x < 0.01f) {
                titleScreen.localScale = new Vector3(0, 0, titleScreen.localScale.z);
            }
            levelSelectBG.color = new Color(levelSelectBG.color.r, levelSelectBG.color.g, levelSelectBG.color.b, Mathf.Lerp(levelSelectBG.color.a, 0.8f, 10 * Time.deltaTime));
            yield return new WaitForEndOfFrame();
        }

        // Alpha is forced to exactly 0.8 because the ease may not have reached it when the scale
        // loop ended.
        levelSelectBG.color = new Color(levelSelectBG.color.r, levelSelectBG.color.g, levelSelectBG.color.b, 0.8f);

        // The companion lists are hidden so the default pack is the one that opens.
        worldListCompanion.gameObject.SetActive(false);
        levelListCompanion.gameObject.SetActive(false);
        
        // The world list eases toward -1 rather than 0 so that x actually drops below 0 and the
        // loop ends; x is then set to exactly 0. The pack list moves toward 0 in the same frames.
        while (worldList.localPosition.x > 0) {
            worldList.localPosition = new Vector3(Mathf.Lerp(worldList.localPosition.x, -1, menuAnimationSpeed * Time.deltaTime), worldList.localPosition.y, worldList.localPosition.z);
            packList.localPosition = new Vector3(Mathf.Lerp(packList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime), packList.localPosition.y, packList.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        worldList.localPosition = new Vector3(0, worldList.localPosition.y, worldList.localPosition.z);
        packList.localPosition = new Vector3(0, packList.localPosition.y, packList.localPosition.z);


        while (packList.localPosition.x < 0) {
            packList.localPosition = new Vector3(Mathf.Lerp(packList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime), packList.localPosition.y, packList.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        packList.localPosition = new Vector3(0, packList.localPosition.y, packList.localPosition.z);

        // These loops end once the rounded x reaches the target, meaning within 0.5 units; no snap
        // follows, so a value like -100.4 is where the list stays.
        while (Mathf.Round(levelListDefault.localPosition.x) < -100) {
            levelListDefault.localPosition = new Vector3(Mathf.Lerp(levelListDefault.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime), levelListDefault.localPosition.y, levelListDefault.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        while (Mathf.Round(worldInfo.localPosition.x) > 200) {
            worldInfo.localPosition = new Vector3(Mathf.Lerp(worldInfo.localPosition.x, 200, menuAnimationSpeed * Time.deltaTime), worldInfo.localPosition.y, worldInfo.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // Update treats this flag as "level select is open", so Cancel does nothing until the
        // whole opening has played. With a controller, Level 1 gets focus.
        GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor = true;
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Level 1").GetComponent<Button>().Select();
        }
        playingMenuAnimation = false;
    }

    /// <summary>
    /// Logs the call, then runs the same coroutine that Cancel starts from Update.
    /// </summary>
    public void ExitLevelSelectButton() {
        Debug.Log("Exiting level select.");
        StartCoroutine(ExitLevelSelect());
    }

    /// <summary>
    /// Selects Start first, while it is still reachable by name. Clearing changeBackgroundColor at
    /// once keeps Update from starting a second exit on another Cancel press. If another pack is
    /// showing, SelectDefaultPackReal runs to completion first, bypassing the wrapper's guard, so
    /// the default lists are in place before everything slides out.
    /// </summary>
    public IEnumerator ExitLevelSelect() {
        GameObject.Find("Start Button").GetComponent<Button>().Select();
        playingMenuAnimation = true;

        GameObject.Find("Level Select Canvas").GetComponent<UIColors>().changeBackgroundColor = false;
        if (levelSelectCanvas.GetComponent<LevelSelectMenu>().pack != 0) {
            yield return StartCoroutine(SelectDefaultPackReal());
        }

        // A setting of 1 keeps speed 40. Any other value, including a missing key read as 0, gives
        // 1e10, so t = 1e10 × deltaTime clamps to 1 and each loop below finishes in one frame.
        // Because the field is static, this value also applies to every later animation.
        menuAnimationSpeed = PlayerPrefs.GetInt("MenuAnimationsSetting") == 1 ? 40 : 10000000000;

        levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = true;

        while (Mathf.Round(worldInfo.localPosition.x) < 700) {
            worldInfo.localPosition = new Vector3(Mathf.Lerp(worldInfo.localPosition.x, 700, menuAnimationSpeed * Time.deltaTime), worldInfo.localPosition.y, worldInfo.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // Both level lists leave together toward -700, stopping when the default list rounds to
        // -700.
        while (Mathf.Round(levelListDefault.localPosition.x) > -700) {
            levelListDefault.localPosition = new Vector3(Mathf.Lerp(levelListDefault.localPosition.x, -700, menuAnimationSpeed * Time.deltaTime), levelListDefault.localPosition.y, levelListDefault.localPosition.z);
            levelListCompanion.localPosition = new Vector3(Mathf.Lerp(levelListCompanion.localPosition.x, -700, menuAnimationSpeed * Time.deltaTime), levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // The world lists ease toward 1000 but the loop stops at 999, because an ease toward 1000
        // would only creep closer; afterwards all three lists are set exactly to 1000 and -1000.
        while (worldList.localPosition.x < 999) {
            worldList.localPosition = new Vector3(Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldList.localPosition.y, worldList.localPosition.z);
            worldListCompanion.localPosition = new Vector3(Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
            packList.localPosition = new Vector3(Mathf.Lerp(packList.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), packList.localPosition.y, packList.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        worldList.localPosition = new Vector3(1000, worldList.localPosition.y, worldList.localPosition.z);
        worldListCompanion.localPosition = new Vector3(1000, worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
        packList.localPosition = new Vector3(-1000, packList.localPosition.y, packList.localPosition.z);

        // Mirror of the opening. The scale grows toward 1 and both axes snap once x passes 0.99:
        // at 40 and 60 fps x goes 0.67, 0.89, 0.96, 0.988, 0.996, ending on the fifth frame. The
        // alpha drop is per frame, not time-based, and stops with this loop, so five frames take
        // alpha from 0.8 to about 0.55.
        while (titleScreen.localScale.y != 1) {
            Vector3 tempScale = titleScreen.localScale;
            tempScale.x = Mathf.Lerp(titleScreen.localScale.x, 1, menuAnimationSpeed * Time.deltaTime);
            tempScale.y = Mathf.Lerp(titleScreen.localScale.y, 1, menuAnimationSpeed * Time.deltaTime);
            if (tempScale.x > 0.99f) {
                tempScale.x = 1;
                tempScale.y = 1;
            }
            titleScreen.localScale = tempScale;
            if (levelSelectBG.color.a > 0) {
                Color tempColor = levelSelectBG.color;
                tempColor.a -= 0.05f;
                levelSelectBG.color = tempColor;
            }
            yield return new WaitForEndOfFrame();
        }
        // The companion lists and the canvas are deactivated last, after the title is back at full
        // scale.
        worldListCompanion.gameObject.SetActive(false);
        levelListCompanion.gameObject.SetActive(false);
        levelSelectCanvas.SetActive(false);
        
        // The canvas is inactive now, so Level 1 is reached through its list, not by name.
        if (Application.isMobilePlatform) {
            levelListDefault.Find("Level 1").GetComponent<Button>().Select();
        }
        // With a controller, focus returns to Start, replacing the mobile Level 1 selection above
        // when both apply.
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }

        levelSelectCanvas.gameObject.GetComponent<UIColors>().fadeToDefault = true;

        // Cleared last, so the pack selectors stay blocked until the canvas is gone.
        playingMenuAnimation = false;
    }

    /// <summary>
    /// Each of the three public pack selectors starts its coroutine only when no level-select
    /// animation is running, so two pack switches never move the same lists at once.
    /// </summary>
    public void SelectDefaultPack() {
        if (!playingMenuAnimation) {
            StartCoroutine(SelectDefaultPackReal());
        }
    }
    public void SelectCompanionPack() {
        if (!playingMenuAnimation) {
            StartCoroutine(SelectCompanionPackReal());
        }
    }
    public void SelectResetPack() {
        if (!playingMenuAnimation) {
            StartCoroutine(SelectResetPackReal());
        }
    }

    /// <summary>
    /// Pack 0. The three pack coroutines follow one sequence: block navigation and record the pack
    /// on LevelSelectMenu, activate the target lists, push the other world lists to 1000 and level
    /// lists to -1000 and deactivate them, call ChangeWorld, slide the target level list to -100
    /// and world list to 0, relink the pack buttons, then resume navigation.
    /// </summary>
    public IEnumerator SelectDefaultPackReal() {
        playingMenuAnimation = true;
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 0;

        levelListDefault.gameObject.SetActive(true);
        worldList.gameObject.SetActive(true);

        // The OR keeps the loop running until both lists have arrived; a list already at 1000
        // stays there, since a Lerp from a value to itself returns it. Because of rounding, 999.5
        // counts as arrived.
        while (Mathf.Round(worldListCompanion.localPosition.x) < 1000 || Mathf.Round(worldListReset.localPosition.x) < 1000) {
            worldListCompanion.localPosition = new Vector3(Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
            worldListReset.localPosition = new Vector3(Mathf.Lerp(worldListReset.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldListReset.localPosition.y, worldListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        worldListCompanion.gameObject.SetActive(false);
        worldListReset.gameObject.SetActive(false);
        while (Mathf.Round(levelListCompanion.localPosition.x) > -1000 || Mathf.Round(levelListReset.localPosition.x) > -1000) {
            levelListCompanion.localPosition = new Vector3(Mathf.Lerp(levelListCompanion.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
            levelListReset.localPosition = new Vector3(Mathf.Lerp(levelListReset.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListReset.localPosition.y, levelListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // Here ChangeWorld runs before the other level lists are deactivated, whereas the
        // companion and reset coroutines call it only after deactivating theirs.
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(1);

        levelListCompanion.gameObject.SetActive(false);
        levelListReset.gameObject.SetActive(false);

        while (Mathf.Round(levelListDefault.localPosition.x) < -100) {
            levelListDefault.localPosition = new Vector3(Mathf.Lerp(levelListDefault.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime), levelListDefault.localPosition.y, levelListDefault.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        while (Mathf.Round(worldList.localPosition.x) > 0) {
            worldList.localPosition = new Vector3(Mathf.Lerp(worldList.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime), worldList.localPosition.y, worldList.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // Pressing up from any pack button now reaches Level 10 of the default list.
        SetNavigation(GameObject.Find("Level Pack 0 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 1 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 2 Button").GetComponent<Button>(), GameObject.Find("Level 10").GetComponent<Button>(), null, null, null);
        // Navigation resumes only after every slide has ended, so a controller cannot move focus
        // while the lists are moving.
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
        playingMenuAnimation = false;
    }

    /// <summary>
    /// Pack 1, using the same sequence; the companion lists come in and ChangeWorld gets 10.
    /// </summary>
    public IEnumerator SelectCompanionPackReal() {
        playingMenuAnimation = true;
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 1;

        levelListCompanion.gameObject.SetActive(true);
        worldListCompanion.gameObject.SetActive(true);

        while (Mathf.Round(worldList.localPosition.x) < 1000 || Mathf.Round(worldListReset.localPosition.x) < 1000) {
            worldList.localPosition = new Vector3(Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldList.localPosition.y, worldList.localPosition.z);
            worldListReset.localPosition = new Vector3(Mathf.Lerp(worldListReset.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldListReset.localPosition.y, worldListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        worldList.gameObject.SetActive(false);
        worldListReset.gameObject.SetActive(false);
        while (Mathf.Round(levelListDefault.localPosition.x) > -1000 || Mathf.Round(levelListReset.localPosition.x) > -1000) {
            levelListDefault.localPosition = new Vector3(Mathf.Lerp(levelListDefault.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListDefault.localPosition.y, levelListDefault.localPosition.z);
            levelListReset.localPosition = new Vector3(Mathf.Lerp(levelListReset.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListReset.localPosition.y, levelListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        levelListDefault.gameObject.SetActive(false);
        levelListReset.gameObject.SetActive(false);
        // Called once the other level lists have left and are deactivated, before the companion
        // list slides in.
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(10);

        while (Mathf.Round(levelListCompanion.localPosition.x) < -100) {
            levelListCompanion.localPosition = new Vector3(Mathf.Lerp(levelListCompanion.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime), levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        while (Mathf.Round(worldListCompanion.localPosition.x) > 0) {
            worldListCompanion.localPosition = new Vector3(Mathf.Lerp(worldListCompanion.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime), worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // Pressing up from the pack buttons now leads to Companion Level 10.
        SetNavigation(GameObject.Find("Level Pack 0 Button").GetComponent<Button>(), GameObject.Find("Companion Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 1 Button").GetComponent<Button>(), GameObject.Find("Companion Level 10").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 2 Button").GetComponent<Button>(), GameObject.Find("Companion Level 10").GetComponent<Button>(), null, null, null);
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
        playingMenuAnimation = false;
    }

    /// <summary>
    /// Pack 2, using the same sequence; the reset lists come in and ChangeWorld gets 40.
    /// </summary>
    public IEnumerator SelectResetPackReal() {
        playingMenuAnimation = true;
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().pack = 2;

        levelListReset.gameObject.SetActive(true);
        worldListReset.gameObject.SetActive(true);

        while (Mathf.Round(worldList.localPosition.x) < 1000 || Mathf.Round(worldListCompanion.localPosition.x) < 1000) {
            worldList.localPosition = new Vector3(Mathf.Lerp(worldList.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldList.localPosition.y, worldList.localPosition.z);
            worldListCompanion.localPosition = new Vector3(Mathf.Lerp(worldListCompanion.localPosition.x, 1000, menuAnimationSpeed * Time.deltaTime), worldListCompanion.localPosition.y, worldListCompanion.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        worldList.gameObject.SetActive(false);
        worldListCompanion.gameObject.SetActive(false);
        while (Mathf.Round(levelListDefault.localPosition.x) > -1000 || Mathf.Round(levelListCompanion.localPosition.x) > -1000) {
            levelListDefault.localPosition = new Vector3(Mathf.Lerp(levelListDefault.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListDefault.localPosition.y, levelListDefault.localPosition.z);
            levelListCompanion.localPosition = new Vector3(Mathf.Lerp(levelListCompanion.localPosition.x, -1000, menuAnimationSpeed * Time.deltaTime), levelListCompanion.localPosition.y, levelListCompanion.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        levelListDefault.gameObject.SetActive(false);
        levelListCompanion.gameObject.SetActive(false);
        GameObject.Find("Level Select Canvas").GetComponent<LevelSelectMenu>().ChangeWorld(40);

        while (Mathf.Round(levelListReset.localPosition.x) < -100) {
            levelListReset.localPosition = new Vector3(Mathf.Lerp(levelListReset.localPosition.x, -100, menuAnimationSpeed * Time.deltaTime), levelListReset.localPosition.y, levelListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        while (Mathf.Round(worldListReset.localPosition.x) > 0) {
            worldListReset.localPosition = new Vector3(Mathf.Lerp(worldListReset.localPosition.x, 0, menuAnimationSpeed * Time.deltaTime), worldListReset.localPosition.y, worldListReset.localPosition.z);
            yield return new WaitForEndOfFrame();
        }

        // For this pack the upward link goes to Reset Level 1, not to a tenth level.
        SetNavigation(GameObject.Find("Level Pack 0 Button").GetComponent<Button>(), GameObject.Find("Reset Level 1").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 1 Button").GetComponent<Button>(), GameObject.Find("Reset Level 1").GetComponent<Button>(), null, null, null);
        SetNavigation(GameObject.Find("Level Pack 2 Button").GetComponent<Button>(), GameObject.Find("Reset Level 1").GetComponent<Button>(), null, null, null);
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
        playingMenuAnimation = false;
    }

    /// <summary>
    /// On a Linux player the process is killed outright; every other platform calls
    /// Application.Quit, which does nothing in the editor.
    /// </summary>
    public void ExitButton() {
        if (Application.platform == RuntimePlatform.LinuxPlayer) {
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        else {
            Application.Quit();
        }
    }
    /// <summary>
    /// Passes the given url unchanged to Application.OpenURL.
    /// </summary>
    public void OpenLink(string url) {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Focus moves to the credits Back button before the slide starts, while the credits screen is
    /// still off-screen.
    /// </summary>
    public void CreditsButtonFunctionActivationFunction() {
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Credits Back Button").GetComponent<Button>().Select();
        }
        StartCoroutine(CreditsButton());
    }

    /// <summary>
    /// This and the other …FunctionActivationFunction methods only start the matching coroutine;
    /// unlike the pack selectors, they do not check playingMenuAnimation.
    /// </summary>
    public void CreditsBackButtonFunctionActivationFunction() {
        StartCoroutine(CreditsBackButton());
    }

    public void SettingsButtonFunctionActivationFunction() {
        StartCoroutine(SettingsButton());
    }

    public void SettingsBackButtonFunctionActivationFunction() {
        StartCoroutine(SettingsBackButton());
    }

    public void KeyMappingButtonFunctionActivationFunction() {
        StartCoroutine(KeyMappingButton());
    }

    public void KeyMappingBackButtonFunctionActivationFunction() {
        StartCoroutine(KeyMappingBackButton());
    }

    public void ExtrasButtonFunctionActivationFunction() {
        StartCoroutine(ExtrasButton());
    }

    public void ExtrasBackButtonFunctionActivationFunction() {
        StartCoroutine(ExtrasBackButton());
    }

    /// <summary>
    /// Two phases of loopAmount frames each: the title eases up to screenAwayYAxis and snaps, then
    /// credits eases down to 0 and snaps, and that snap is what lets Update's exact y == 0 test
    /// match. At 60 fps the fraction is about 0.67, so 20 frames leave almost nothing. At 240 fps
    /// it is about 0.17, and 0.83^20 ≈ 0.026 of 800, roughly 21 units, is covered by the final
    /// snap.
    /// </summary>
    public IEnumerator CreditsButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp (titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, screenAwayYAxis, titleScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, Mathf.Lerp (creditsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), creditsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, 0, creditsScreen.localPosition.z);
    }
    /// <summary>
    /// Reverse of CreditsButton; once the title is back at 0, a controller's focus returns to
    /// Start.
    /// </summary>
    public IEnumerator CreditsBackButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, Mathf.Lerp (creditsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), creditsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        creditsScreen.localPosition = new Vector3(creditsScreen.localPosition.x, screenAwayYAxis, creditsScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp (titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, 0, titleScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
    }
    /// <summary>
    /// Refreshes the light-detail display on the object named "Setting Screen" before sliding.
    /// Afterwards, a controller off mobile gets the fog toggle on WebGL and the resolution dropdown
    /// on other platforms.
    /// </summary>
    public IEnumerator SettingsButton() {
        GameObject.Find("Setting Screen").GetComponent<SettingsScreenScript>().UpdateLightDetailDisplay();
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp(titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, screenAwayYAxis, titleScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, Mathf.Lerp (settingsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), settingsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, 0, settingsScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0 && !Application.isMobilePlatform) {
            if (Application.platform == RuntimePlatform.WebGLPlayer) {
                GameObject.Find("Fog Toggle").GetComponent<Toggle>().Select();
            }
            else {
                GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>().Select();
            }
        }
    }
    /// <summary>
    /// Reverse of SettingsButton; a controller's focus returns to Start.
    /// </summary>
    public IEnumerator SettingsBackButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, Mathf.Lerp (settingsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), settingsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, screenAwayYAxis, settingsScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp (titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, 0, titleScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
    }
    /// <summary>
    /// The settings screen leaves for screenAwayYAxis and key mapping eases in; focus moves to the
    /// keyboard-mappings button before the final snap to 0.
    /// </summary>
    public IEnumerator KeyMappingButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, Mathf.Lerp (settingsScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), settingsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, screenAwayYAxis, settingsScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, Mathf.Lerp (keyMappingScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), keyMappingScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().Select();
        }
        keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, 0, keyMappingScreen.localPosition.z);
    }
    /// <summary>
    /// The order differs from the other back transitions: settings returns to 0 first, while key
    /// mapping is still at 0, and only then does key mapping leave, so both share y = 0 during the
    /// second phase. Focus then goes to the same settings control that SettingsButton picks.
    /// </summary>
    public IEnumerator KeyMappingBackButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, Mathf.Lerp (settingsScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), settingsScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        settingsScreen.localPosition = new Vector3(settingsScreen.localPosition.x, 0, settingsScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, Mathf.Lerp (keyMappingScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), keyMappingScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        keyMappingScreen.localPosition = new Vector3(keyMappingScreen.localPosition.x, screenAwayYAxis, keyMappingScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0 && !Application.isMobilePlatform) {
            if (Application.platform == RuntimePlatform.WebGLPlayer) {
                GameObject.Find("Fog Toggle").GetComponent<Toggle>().Select();
            }
            else {
                GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>().Select();
            }
        }
    }
    /// <summary>
    /// After extras slides in, a controller's focus goes to the Test Levels button.
    /// </summary>
    public IEnumerator ExtrasButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp(titleScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, screenAwayYAxis, titleScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, Mathf.Lerp(extrasScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), extrasScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, 0, extrasScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Test Levels Button").GetComponent<Button>().Select();
        }
    }
    /// <summary>
    /// Reverse of ExtrasButton; once the title is back at 0, a controller's focus returns to Start.
    /// </summary>
    public IEnumerator ExtrasBackButton() {
        for (float f = 0; f < loopAmount; f += 1) {
            extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, Mathf.Lerp(extrasScreen.localPosition.y, screenAwayYAxis, menuAnimationSpeed * Time.deltaTime), extrasScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        extrasScreen.localPosition = new Vector3(extrasScreen.localPosition.x, screenAwayYAxis, extrasScreen.localPosition.z);
        for (float f = 0; f < loopAmount; f += 1) {
            titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, Mathf.Lerp(titleScreen.localPosition.y, 0, menuAnimationSpeed * Time.deltaTime), titleScreen.localPosition.z);
            yield return new WaitForEndOfFrame();
        }
        titleScreen.localPosition = new Vector3(titleScreen.localPosition.x, 0, titleScreen.localPosition.z);
        if (Input.GetJoystickNames().Length != 0) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
    }

    public void MobileAdChoicesButton() {
    }
}
