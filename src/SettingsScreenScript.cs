/*
 * Loads, shows and stores the settings menu through PlayerPrefs. Awake writes defaults on first
 * run and adds any keys that saved data lacks, so Start can read every key. Start then pushes each
 * value into the sliders, toggles, dropdown, cameras and audio sources, which it finds by
 * GameObject name. After that, UI event handlers flip a bool field or read a widget, write the
 * matching key and apply the effect at once. Most handlers leave PlayerPrefs.Save to
 * UpdateWindowSettings and CloseButton, so their changes reach disk only when one of those runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreenScript : MonoBehaviour {
    public GameObject menuMusic;
    public Dropdown resolutionDropdown;

    public Slider monitorSelector;
    public Slider targetFPSSelector;
    public Slider lightDetailSelector;
    public Slider mainVolumeSelector;
    public Slider musicVolumeSelector;

    public Text monitorDisplay;
    public Text targetFPSDisplay;
    public Text lightDetailDisplay;
    public Text mainVolumeDisplay;
    public Text musicVolumeDisplay;

    public bool overrideScreenSettings;
    /// <summary>
    /// Stays false until the end of Start, so ToggleFullscreen ignores the value-changed events
    /// that Start raises when it sets the Fullscreen Toggle's isOn from saved data.
    /// </summary>
    public bool allowFullscreenSwitch;
    /// <summary>
    /// ToggleFullscreenReal reads this to pick the direction of the switch, so it must match the
    /// toggle; Start sets it from the saved fullscreen key.
    /// </summary>
    public bool fullScreen;
    /// <summary>
    /// ToggleVsync flips this field rather than reading the Vsync Toggle, so the two must stay in
    /// step.
    /// </summary>
    public bool vsync;

    /// <summary>
    /// These defaults are overwritten in Start from PlayerPrefs; several Toggle* methods flip these
    /// fields rather than reading their widgets.
    /// </summary>
    public bool fog = true;
    public bool lavaFog = true;
    public bool bloom = true;
    public bool companionVignette = true;
    public bool companionBloom = true;
    public bool companionSunShafts = true;
    public bool muteAll;
    public bool menuAnimations = true;
    public bool metaballs = true;
    public bool magnets = true;

    public GameObject metaballCamera;
    /// <summary>
    /// Main Camera's culling mask as it was when Start ran. Start reads it before any metaball
    /// branch changes it, and it is restored whenever metaballs are turned on.
    /// </summary>
    public int metaballCullingMask;

    public MusicControl music;

    /// <summary>
    /// Runs before Start, so every key Start reads exists by then. GetInt returns 0 for a missing
    /// SettingsSet key, which marks a first run: all defaults are written and saved in one pass.
    /// </summary>
    public void Awake() {
        if (PlayerPrefs.GetInt("SettingsSet") == 0) {
            PlayerPrefs.SetInt("FogSetting", 1);
            PlayerPrefs.SetInt("LavaFogSetting", 1);
            PlayerPrefs.SetInt("BloomSetting", 1);
            PlayerPrefs.SetInt("CompanionVignetteSetting", 1);
            PlayerPrefs.SetInt("CompanionBloomSetting", 1);
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 1);
            PlayerPrefs.SetInt("LightDetailSetting", 4);
            PlayerPrefs.SetInt("Mute", 0);
            PlayerPrefs.SetInt("MainVolumeSetting", 100);
            PlayerPrefs.SetInt("MenuAnimationsSetting", 1);

            // Desktop-only keys; on mobile they stay unset, and later GetInt calls on them return
            // 0.
            if (!Application.isMobilePlatform) {
                PlayerPrefs.SetInt("43Support", 0);
                PlayerPrefs.SetInt("Screenmanager Is Fullscreen mode", 0);
                PlayerPrefs.SetInt("ResolutionSetting", 0);
                // 61 is the slider value that UpdateTargetFPSDisplay shows as "Max" and
                // UpdateFPSSettings turns into targetFrameRate -1.
                PlayerPrefs.SetInt("TargetFPSSetting", 61);
                PlayerPrefs.SetInt("VsyncSetting", 0);
            }

            PlayerPrefs.SetInt("UseMetaballs", 1);
            PlayerPrefs.SetInt("UseMagnets", 1);
            PlayerPrefs.SetInt("MusicVolumeSetting", 100);
            PlayerPrefs.SetInt("LavaFogSetting", 1);
            PlayerPrefs.SetInt("SettingsSet", 1);

            PlayerPrefs.Save();
        }

        // Handle new settings that may not exist in older save data
        if (!PlayerPrefs.HasKey("UseMetaballs")) {
            // Runs for saves that already had SettingsSet but lack this key, so existing players
            // get the default without their other settings being reset.
            PlayerPrefs.SetInt("UseMetaballs", 1);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("UseMagnets")) {
            PlayerPrefs.SetInt("UseMagnets", 1);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("MusicVolumeSetting")) {
            // Written without Save; it reaches disk on the next Save, for example from CloseButton
            // or UpdateWindowSettings.
            PlayerPrefs.SetInt("MusicVolumeSetting", 100);
        }
        if (!PlayerPrefs.HasKey("LavaFogSetting")) {
            PlayerPrefs.SetInt("LavaFogSetting", 1);
        }

        // Linux resolution fix
        if (Application.platform == RuntimePlatform.LinuxPlayer) {
            bool needsFix = false;
            // GetInt returns 0 for a missing key, so a value of 0 or 1 catches a size that is
            // unset or degenerate. Either bad dimension forces the whole window to 1280x720
            // windowed.
            if (PlayerPrefs.GetInt("Screenmanager Resolution Height") <= 1) {
                PlayerPrefs.SetInt("Screenmanager Resolution Height", 720);
                needsFix = true;
            }
            if (PlayerPrefs.GetInt("Screenmanager Resolution Width") <= 1) {
                PlayerPrefs.SetInt("Screenmanager Resolution Width", 1280);
                needsFix = true;
            }
            if (needsFix) {
                Screen.SetResolution(1280, 720, false);
                Debug.Log("Linux resolution fix applied.");
            }
        }
    }

    /// <summary>
    /// Every GetComponent below is chained on GameObject.Find, which returns null for a name not in
    /// the scene, so each named object must exist or Start throws partway through.
    /// </summary>
    public void Start() {
        // When an object named JumpPlugin is present, the privacy policy button is removed.
        if (GameObject.Find("JumpPlugin")) {
            Destroy(GameObject.Find("Privacy Policy Button"));
        }

        if (!Application.isMobilePlatform) {
            // The resolution dropdown and FPS slider are only looked up on desktop; on mobile
            // these fields keep their inspector values, and every later use is guarded by the same
            // platform check.
            resolutionDropdown = GameObject.Find("Resolution Dropdown").GetComponent<Dropdown>();
            targetFPSSelector = GameObject.Find("Target FPS Slider").GetComponent<Slider>();
        }

        menuMusic = GameObject.Find("Menu Music");
        menuMusic.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("MusicVolumeSetting") / 100;
        music = GameObject.Find("Music(Clone)").GetComponent<MusicControl>();

        lightDetailSelector = GameObject.Find("Cat Light Accuracy Slider").GetComponent<Slider>();
        mainVolumeSelector = GameObject.Find("Main Volume Slider").GetComponent<Slider>();

        metaballCamera = GameObject.Find("Metaball Camera");
        // Captured here, before the metaball branch below can set the mask to -1, so that enabling
        // metaballs later can restore the scene's own mask.
        metaballCullingMask = GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask;

        if (!Application.isMobilePlatform) {
            targetFPSDisplay = GameObject.Find("Target FPS Display Text").GetComponent<Text>();
        }
        lightDetailDisplay = GameObject.Find("Cat Light Accuracy Display Text").GetComponent<Text>();
        mainVolumeDisplay = GameObject.Find("Main Volume Display Text").GetComponent<Text>();
        musicVolumeDisplay = GameObject.Find("Music Volume Display Text").GetComponent<Text>();

        if (!Application.isMobilePlatform) {
            resolutionDropdown.value = PlayerPrefs.GetInt("ResolutionSetting");
            targetFPSSelector.value = PlayerPrefs.GetInt("TargetFPSSetting");
        }
        lightDetailSelector.value = PlayerPrefs.GetInt("LightDetailSetting");
        mainVolumeSelector.value = PlayerPrefs.GetInt("MainVolumeSetting");
        GameObject.Find("Music Volume Slider").GetComponent<Slider>().value = PlayerPrefs.GetInt("MusicVolumeSetting");

        UpdateLightDetailDisplay();

        // Apply toggle states from saved settings
        if (!Application.isMobilePlatform) {
            // Setting isOn here raises the toggle's event while allowFullscreenSwitch is still
            // false, so no fullscreen switch starts; only the fullScreen field is set.
            if (PlayerPrefs.GetInt("Screenmanager Is Fullscreen mode") == 1) {
                fullScreen = true;
                GameObject.Find("Fullscreen Toggle").GetComponent<Toggle>().isOn = true;
            } else {
                fullScreen = false;
                GameObject.Find("Fullscreen Toggle").GetComponent<Toggle>().isOn = false;
            }
        }

        if (!Application.isMobilePlatform) {
            if (PlayerPrefs.GetInt("VsyncSetting") == 1) {
                GameObject.Find("Vsync Toggle").GetComponent<Toggle>().isOn = true;
                vsync = true;
            } else {
                GameObject.Find("Vsync Toggle").GetComponent<Toggle>().isOn = false;
                vsync = false;
            }
        }

        // With metaballs on, the metaball camera is active, and Main Camera gets back its captured
        // mask and clears only depth, keeping the colour already in the buffer. With metaballs
        // off, Main Camera renders all layers (-1) and clears to a solid colour itself.
        if (PlayerPrefs.GetInt("UseMetaballs") == 1) {
            GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn = true;
            metaballs = true;
            metaballCamera.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = metaballCullingMask;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        } else {
            GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn = false;
            metaballs = false;
            metaballCamera.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = -1;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        }

        if (PlayerPrefs.GetInt("UseMagnets") == 1) {
            GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn = true;
            magnets = true;
        } else {
            GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn = false;
            magnets = false;
        }

        if (PlayerPrefs.GetInt("FogSetting") == 1) {
            GameObject.Find("Fog Toggle").GetComponent<Toggle>().isOn = true;
            fog = true;
        } else {
            GameObject.Find("Fog Toggle").GetComponent<Toggle>().isOn = false;
            fog = false;
        }

        if (PlayerPrefs.GetInt("LavaFogSetting") == 1) {
            GameObject.Find("Lava Fog Toggle").GetComponent<Toggle>().isOn = true;
            lavaFog = true;
        } else {
            GameObject.Find("Lava Fog Toggle").GetComponent<Toggle>().isOn = false;
            lavaFog = false;
        }

        if (PlayerPrefs.GetInt("BloomSetting") == 1) {
            GameObject.Find("Bloom Toggle").GetComponent<Toggle>().isOn = true;
            bloom = true;
        } else {
            GameObject.Find("Bloom Toggle").GetComponent<Toggle>().isOn = false;
            bloom = false;
        }

        if (PlayerPrefs.GetInt("CompanionVignetteSetting") == 1) {
            GameObject.Find("Companion Vignette Toggle").GetComponent<Toggle>().isOn = true;
            companionVignette = true;
        } else {
            GameObject.Find("Companion Vignette Toggle").GetComponent<Toggle>().isOn = false;
            companionVignette = false;
        }

        if (PlayerPrefs.GetInt("CompanionBloomSetting") == 1) {
            GameObject.Find("Companion Bloom Toggle").GetComponent<Toggle>().isOn = true;
            companionBloom = true;
        } else {
            GameObject.Find("Companion Bloom Toggle").GetComponent<Toggle>().isOn = false;
            companionBloom = false;
        }

        if (PlayerPrefs.GetInt("CompanionSunShaftSetting") == 1) {
            GameObject.Find("Companion Sun Shafts Toggle").GetComponent<Toggle>().isOn = true;
            companionSunShafts = true;
        } else {
            GameObject.Find("Companion Sun Shafts Toggle").GetComponent<Toggle>().isOn = false;
            companionSunShafts = false;
        }

        // Muted: both volume sliders are disabled, and navigating down from the Mute Toggle goes
        // straight to the Apply Button so it skips them.
        if (PlayerPrefs.GetInt("MuteSetting") == 1) {
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().isOn = true;
            muteAll = true;
            mainVolumeSelector.interactable = false;
            musicVolumeSelector.interactable = false;
            SetNavigation(GameObject.Find("Mute Toggle").GetComponent<Toggle>(), null, GameObject.Find("Apply Button").GetComponent<Button>(), null, null);

            // The Update calls restore volumes from the sliders, so the zeroing must come after
            // them; swapping the order would leave audio playing while muted.
            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
            AudioListener.volume = 0;
            menuMusic.GetComponent<AudioSource>().volume = 0;
            music.volume = 0;
        } else {
            GameObject.Find("Mute Toggle").GetComponent<Toggle>().isOn = false;
            muteAll = false;
            mainVolumeSelector.interactable = true;
            musicVolumeSelector.interactable = true;
            // Unmuted: navigating down from the Mute Toggle goes to the main volume slider again.
            SetNavigation(GameObject.Find("Mute Toggle").GetComponent<Toggle>(), null, mainVolumeSelector, null, null);

            menuMusic = GameObject.Find("Menu Music");
            // Float division maps the stored 0–100 value to an AudioSource volume, for example 75
            // -> 0.75.
            menuMusic.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("MusicVolumeSetting") / 100f;

            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
        }

        if (PlayerPrefs.GetInt("MenuAnimationsSetting") == 1) {
            GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn = true;
            menuAnimations = true;
        } else {
            GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn = false;
            menuAnimations = false;
        }
        // Pushes the loaded menu animation choice into TitleScreen.menuAnimationSpeed right away.
        UpdateMenuAnimationsSetting();

        if (!Application.isMobilePlatform) {
            UpdateTargetFPSDisplay();
        }
        UpdateLightDetailDisplay();

        // The sliders are set again after all the toggle handling above, so they end on the saved
        // values.
        mainVolumeSelector.value = PlayerPrefs.GetInt("MainVolumeSetting");
        musicVolumeSelector.value = PlayerPrefs.GetInt("MusicVolumeSetting");

        // Set last, so only user clicks after Start can trigger ToggleFullscreenReal.
        allowFullscreenSwitch = true;

        // Remap the resolution dropdown for players upgrading from a version without 4:3 resolutions
        if (!PlayerPrefs.HasKey("43Support") && !Application.isMobilePlatform) {
            // Old indices move to the 14-entry list in UpdateWindowSettings, never landing on new
            // indices 2, 3, 6, 10 or 13. For example, stored 2 becomes 4 (1440x900) and stored 8
            // becomes 12 (2560x1600); values outside 0–8 are left as they are.
            switch (resolutionDropdown.value) {
                case 0:
                    resolutionDropdown.value = 0;
                    break;
                case 1:
                    resolutionDropdown.value = 1;
                    break;
                case 2:
                    resolutionDropdown.value = 4;
                    break;
                case 3:
                    resolutionDropdown.value = 5;
                    break;
                case 4:
                    resolutionDropdown.value = 7;
                    break;
                case 5:
                    resolutionDropdown.value = 8;
                    break;
                case 6:
                    resolutionDropdown.value = 9;
                    break;
                case 7:
                    resolutionDropdown.value = 11;
                    break;
                case 8:
                    resolutionDropdown.value = 12;
                    break;
            }
            Debug.Log("Player has older version. Resolution dropdown fixed.");
            // Once this key exists, the remap is skipped on every later Start.
            PlayerPrefs.SetInt("43Support", 0);
        }

        UpdateLightDetailDisplay();
    }

    /// <summary>
    /// Navigation is a struct, so it is copied out, edited and assigned back. A null direction
    /// leaves that direction's existing target in place, because Unity objects test false when
    /// null.
    /// </summary>
    private void SetNavigation(Selectable selectable, Selectable up, Selectable down, Selectable left, Selectable right) {
        Navigation navigation = selectable.navigation;
        if (up) navigation.selectOnUp = up;
        if (down) navigation.selectOnDown = down;
        if (left) navigation.selectOnLeft = left;
        if (right) navigation.selectOnRight = right;
        selectable.navigation = navigation;
    }

    public void UpdateTargetFPSDisplay() {
        // The top slider value 61 is shown as "Max"; any other value is printed as a number, for
        // example 30 -> "30".
        targetFPSDisplay.text = (targetFPSSelector.value == 61) ? "Max" : ("" + targetFPSSelector.value);
    }

    public void UpdateLightDetailDisplay() {
        lightDetailDisplay.text = "" + lightDetailSelector.value;
    }

    public void UpdateMainVolumeDisplay() {
        mainVolumeDisplay.text = "" + mainVolumeSelector.value;
    }

    public void UpdateMusicVolumeDisplay() {
        musicVolumeDisplay.text = "" + musicVolumeSelector.value;
    }

    /// <summary>
    /// Does nothing until Start has finished; see allowFullscreenSwitch.
    /// </summary>
    public void ToggleFullscreen() {
        if (allowFullscreenSwitch) {
            StartCoroutine(ToggleFullscreenReal());
        }
    }

    /// <summary>
    /// Flips fullScreen and Screen.fullScreen first, then waits two end-of-frames before setting
    /// the fullscreen mode. After two more frames it reapplies the dropdown resolution through
    /// UpdateWindowSettings, which passes Screen.fullScreen so the new mode is kept.
    /// </summary>
    public IEnumerator ToggleFullscreenReal() {
        if (!fullScreen) {
            Debug.Log("Switching to full screen!");
            fullScreen = true;
            Screen.fullScreen = true;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            Screen.fullScreenMode = FullScreenMode.ExclusiveFullScreen;
        } else {
            Debug.Log("Switching to windowed!");
            fullScreen = false;
            Screen.fullScreen = false;
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            // Going windowed makes the resolution dropdown usable again.
            resolutionDropdown.interactable = true;
            Screen.fullScreenMode = FullScreenMode.Windowed;
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        UpdateWindowSettings();
        Debug.Log("Fullscreen switch complete!");
    }

    /// <summary>
    /// Flips the saved state based on the field rather than the Vsync Toggle's isOn. vSyncCount 1
    /// syncs to every vertical blank, and 0 turns vsync off.
    /// </summary>
    public void ToggleVsync() {
        if (!vsync) {
            vsync = true;
            QualitySettings.vSyncCount = 1;
            PlayerPrefs.SetInt("VsyncSetting", 1);
        } else {
            vsync = false;
            QualitySettings.vSyncCount = 0;
            PlayerPrefs.SetInt("VsyncSetting", 0);
        }
    }

    /// <summary>
    /// Fog, lava fog, bloom and the companion effects below only store their choice; this class
    /// applies none of them to the scene.
    /// </summary>
    public void ToggleFog() {
        if (!fog) {
            fog = true;
            PlayerPrefs.SetInt("FogSetting", 1);
        } else {
            fog = false;
            PlayerPrefs.SetInt("FogSetting", 0);
        }
    }

    public void ToggleLavaFog() {
        if (!lavaFog) {
            lavaFog = true;
            PlayerPrefs.SetInt("LavaFogSetting", 1);
        } else {
            lavaFog = false;
            PlayerPrefs.SetInt("LavaFogSetting", 0);
        }
    }

    public void ToggleBloom() {
        if (!bloom) {
            bloom = true;
            PlayerPrefs.SetInt("BloomSetting", 1);
        } else {
            bloom = false;
            PlayerPrefs.SetInt("BloomSetting", 0);
        }
    }

    public void ToggleCompanionVignette() {
        if (!companionVignette) {
            companionVignette = true;
            PlayerPrefs.SetInt("CompanionVignetteSetting", 1);
        } else {
            companionVignette = false;
            PlayerPrefs.SetInt("CompanionVignetteSetting", 0);
        }
    }

    public void ToggleCompanionBloom() {
        if (!companionBloom) {
            companionBloom = true;
            PlayerPrefs.SetInt("CompanionBloomSetting", 1);
        } else {
            companionBloom = false;
            PlayerPrefs.SetInt("CompanionBloomSetting", 0);
        }
    }

    public void ToggleCompanionSunShafts() {
        if (!companionSunShafts) {
            companionSunShafts = true;
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 1);
        } else {
            companionSunShafts = false;
            PlayerPrefs.SetInt("CompanionSunShaftSetting", 0);
        }
    }

    /// <summary>
    /// Muting zeroes the listener, the menu music source and MusicControl volume, and disables both
    /// sliders. Unmuting re-enables the sliders and restores all three volumes from the slider
    /// values through the Update methods.
    /// </summary>
    public void ToggleMute() {
        if (!muteAll) {
            muteAll = true;
            mainVolumeSelector.interactable = false;
            musicVolumeSelector.interactable = false;
            PlayerPrefs.SetInt("MuteSetting", 1);
            SetNavigation(GameObject.Find("Mute Toggle").GetComponent<Toggle>(), null, GameObject.Find("Apply Button").GetComponent<Button>(), null, null);
            AudioListener.volume = 0;
            menuMusic.GetComponent<AudioSource>().volume = 0;
            music.volume = 0;
        } else {
            muteAll = false;
            mainVolumeSelector.interactable = true;
            musicVolumeSelector.interactable = true;
            PlayerPrefs.SetInt("MuteSetting", 0);
            SetNavigation(GameObject.Find("Mute Toggle").GetComponent<Toggle>(), null, mainVolumeSelector, null, null);
            UpdateMainVolumeSetting();
            UpdateMusicVolumeSetting();
        }
    }

    /// <summary>
    /// Unlike the field-flipping toggles, this reads the widget's isOn, so the stored value always
    /// follows the toggle even when the event fires more than once.
    /// </summary>
    public void ToggleMenuAnimations() {
        if (GameObject.Find("Menu Animations Toggle").GetComponent<Toggle>().isOn) {
            menuAnimations = true;
            PlayerPrefs.SetInt("MenuAnimationsSetting", 1);
        } else {
            menuAnimations = false;
            PlayerPrefs.SetInt("MenuAnimationsSetting", 0);
        }
        UpdateMenuAnimationsSetting();
    }

    /// <summary>
    /// Reads the toggle's isOn and applies the same camera setup Start uses, so turning metaballs
    /// off and then on again restores the mask captured in Start.
    /// </summary>
    public void ToggleMetaballs() {
        if (GameObject.Find("Metaballs Toggle").GetComponent<Toggle>().isOn) {
            metaballs = true;
            PlayerPrefs.SetInt("UseMetaballs", 1);
            metaballCamera.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = metaballCullingMask;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.Depth;
        } else {
            metaballs = false;
            PlayerPrefs.SetInt("UseMetaballs", 0);
            metaballCamera.SetActive(false);
            GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = -1;
            GameObject.Find("Main Camera").GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        }
    }

    public void ToggleMagnets() {
        if (GameObject.Find("Magnets Toggle").GetComponent<Toggle>().isOn) {
            magnets = true;
            PlayerPrefs.SetInt("UseMagnets", 1);
        } else {
            magnets = false;
            PlayerPrefs.SetInt("UseMagnets", 0);
        }
    }

    /// <summary>
    /// Maps dropdown indices 0–13 to fixed resolutions and keeps the current fullscreen state.
    /// Indices 2, 3, 6 and 10 set 43Support to 1 and mode43 to true on Main Camera's
    /// MainMenu43Support; all others set 0 and false. An index outside 0–13 changes no resolution.
    /// </summary>
    public void UpdateWindowSettings() {
        switch (resolutionDropdown.value) {
            case 0:
                Screen.SetResolution(1280, 720, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 1:
                Screen.SetResolution(1280, 800, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 2:
                Screen.SetResolution(1280, 960, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 1);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
                break;
            case 3:
                Screen.SetResolution(1280, 1024, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 1);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
                break;
            case 4:
                Screen.SetResolution(1440, 900, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 5:
                Screen.SetResolution(1600, 900, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 6:
                Screen.SetResolution(1600, 1200, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 1);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
                break;
            case 7:
                Screen.SetResolution(1680, 1050, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 8:
                Screen.SetResolution(1920, 1080, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 9:
                Screen.SetResolution(1920, 1200, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 10:
                Screen.SetResolution(2048, 1536, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 1);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = true;
                break;
            case 11:
                Screen.SetResolution(2560, 1440, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 12:
                Screen.SetResolution(2560, 1600, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
            case 13:
                Screen.SetResolution(2880, 1800, Screen.fullScreen);
                PlayerPrefs.SetInt("43Support", 0);
                GameObject.Find("Main Camera").GetComponent<MainMenu43Support>().mode43 = false;
                break;
        }
        PlayerPrefs.Save();
        // The stored index is the raw dropdown value, and Start reads it back into the dropdown on
        // the next launch.
        PlayerPrefs.SetInt("ResolutionSetting", resolutionDropdown.value);
    }

    /// <summary>
    /// Stores the slider value and applies it. 61 becomes targetFrameRate -1, Unity's platform
    /// default; any other value is used as frames per second, for example 60 -&gt; 60.
    /// </summary>
    public void UpdateFPSSettings() {
        PlayerPrefs.SetInt("TargetFPSSetting", (int)targetFPSSelector.value);
        Application.targetFrameRate = (targetFPSSelector.value == 61) ? -1 : (int)targetFPSSelector.value;
        UpdateTargetFPSDisplay();
    }

    /// <summary>
    /// The slider's 0–100 value is stored as an int, then scaled to the 0–1 listener volume, for
    /// example 80 -&gt; 0.8.
    /// </summary>
    public void UpdateMainVolumeSetting() {
        PlayerPrefs.SetInt("MainVolumeSetting", (int)mainVolumeSelector.value);
        AudioListener.volume = PlayerPrefs.GetInt("MainVolumeSetting") / 100.0f;
        UpdateMainVolumeDisplay();
    }

    /// <summary>
    /// The same scaled value goes to both the menu music AudioSource and MusicControl, for example
    /// 50 -&gt; 0.5.
    /// </summary>
    public void UpdateMusicVolumeSetting() {
        PlayerPrefs.SetInt("MusicVolumeSetting", (int)musicVolumeSelector.value);
        menuMusic.GetComponent<AudioSource>().volume = (musicVolumeSelector.value / 100.0f);
        music.volume = (musicVolumeSelector.value / 100.0f);
        UpdateMusicVolumeDisplay();
    }

    /// <summary>
    /// The slider value is truncated to an int before it is stored.
    /// </summary>
    public void UpdateLightDetailSetting() {
        PlayerPrefs.SetInt("LightDetailSetting", (int)lightDetailSelector.value);
        UpdateLightDetailDisplay();
    }

    public void UpdateMenuAnimationsSetting() {
        // The speed is 40 when menu animations are enabled and 10000000000 when they are disabled.
        TitleScreen.menuAnimationSpeed = PlayerPrefs.GetInt("MenuAnimationsSetting") == 1 ? 40 : 10000000000L;
    }

    /// <summary>
    /// Writes all pending PlayerPrefs changes to disk. If any joystick name is reported, it selects
    /// the Start Button so controller focus lands on the main menu, then runs TitleScreen's
    /// SettingsBackButton coroutine from the Canvas.
    /// </summary>
    public void CloseButton() {
        PlayerPrefs.Save();
        if (Input.GetJoystickNames().Length > 0) {
            GameObject.Find("Start Button").GetComponent<Button>().Select();
        }
        StartCoroutine(GameObject.Find("Canvas").GetComponent<TitleScreen>().SettingsBackButton());
    }
}
