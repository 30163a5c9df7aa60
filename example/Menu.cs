using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        static GameObject musicPrefab;

        static readonly string[] actions = { "Left", "Right", "Jump", "Liquid", "Steam", "Switch", "Summon", "Pause" };

        /// <summary>
        /// "Main Menu": every object that its scripts find or hold. Start order is scene order:
        /// TitleScreen (on "Canvas") starts first and finds the level-select objects, then the
        /// settings screen finds the music it made, and UIColors hides the level-select canvas last.
        /// </summary>
        static void MainMenu()
        {
            Color accent = new Color(26f / 255f, 165f / 255f, 221f / 255f);
            // The blob's layer is left to the metaball camera, until the settings switch metaballs off.
            Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), typeof(MainMenu43Support)).At(0, 0, -10).GetComponent<Camera>().cullingMask = ~(1 << PlayerLayer);
            GameObject metaballCamera = Obj("Metaball Camera", null, typeof(Camera)).At(0, 0, -10);
            Obj("EventSystem", null, typeof(EventSystem));
            for (int i = 1; i <= 3; i++) Obj("Primary Color " + i, null, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = accent;
            Obj("Player");
            AudioSource menuMusic = Obj("Menu Music", null, typeof(AudioSource)).GetComponent<AudioSource>();
            menuMusic.clip = Blank<AudioClip>("Menu Music");
            menuMusic.Play(); // it plays on awake, as the scene's source does

            GameObject canvas = Ui("Canvas", null, typeof(TitleScreen));
            TitleScreen title = canvas.GetComponent<TitleScreen>();
            Transform c = canvas.transform;
            NewsNotification news = null;

            Transform titleScreen = Ui("Title Screen", c).transform;
            Button("Start Button", titleScreen, title.StartButton);
            Button("Extras Button", titleScreen, title.ExtrasButtonFunctionActivationFunction).At(0, -25);
            Button("Settings Button", titleScreen, title.SettingsButtonFunctionActivationFunction).At(0, -50);
            Button("Credits Button", titleScreen, title.CreditsButtonFunctionActivationFunction).At(0, -75);
            Button("Exit Button", titleScreen, title.ExitButton).At(0, -100);
            Button("News Button", titleScreen, () => news.ShowNewsNotification(true)).At(300, -100); // opens the panel and fetches the news again
            Label("Copyright", titleScreen).At(0, -200);

            Transform credits = Ui("Credits Screen", c).transform;
            Button("Credits Back Button", credits, title.CreditsBackButtonFunctionActivationFunction).At(0, -150);
            Button("Website Button", credits, () => title.OpenLink("https://studio.example")).At(0, -100);

            Transform settings = SettingsScreen(c, title, metaballCamera, menuMusic).transform;
            Transform keyMapping = KeyMappingScreen(c, title).transform;
            Transform extras = ExtrasScreen(c, title, menuMusic).transform;

            GameObject unlock = Ui("Unlock Notification", c, typeof(Image));
            unlock.transform.localScale = Vector3.zero;
            Label("Unlock Notification Text", unlock.transform, "New levels unlocked!");
            Button("Unlock Notification Done Button", unlock.transform, title.DestroyUnlockNotification).At(0, -50);

            GameObject newsParent = Ui("News Notification", c, typeof(Image));
            Label("Title", newsParent.transform).At(0, 100);
            Label("Text", newsParent.transform);
            Label("Link", newsParent.transform).At(0, -50).AddComponent<ClickableWebLink>();
            news = Ui("News", c, typeof(NewsNotification)).GetComponent<NewsNotification>().Set("newsParent", newsParent);
            Button("News Notification Done Button", newsParent.transform, news.DestroyNewsNotification).At(0, -100);

            GameObject ageGate = Ui("Age Gate", c, typeof(AgeGateSliderDisplay)).At(0, TitleScreen.screenAwayYAxis);
            Slider age = Ui("Age Slider", ageGate.transform, typeof(Slider)).GetComponent<Slider>();
            age.maxValue = 18;
            age.wholeNumbers = true;
            Button confirm = Button("Age Confirm Button", ageGate.transform, null).At(0, -50).GetComponent<Button>();
            confirm.interactable = false;
            ageGate.GetComponent<AgeGateSliderDisplay>().Set("slider", age).Set("text", Label("Age Text", ageGate.transform).GetComponent<Text>()).Set("confirmButton", confirm);

            GameObject adOptions = Button("Mobile Ad Options Button", c, title.MobileAdChoicesButton);
            Ui("Loading Image", c, typeof(Image), typeof(LoadingImage));

            LevelSelect(title);
            SaveObjects();
            PlayerControls();
            Obj("Achievement Check", null, typeof(AchievementCheckScript));

            GameObject music = MusicPrefab();
            title.musicObject = music;
            title.titleScreen = (RectTransform)titleScreen;
            title.creditsScreen = (RectTransform)credits;
            title.settingsScreen = (RectTransform)settings;
            title.keyMappingScreen = (RectTransform)keyMapping;
            title.extrasScreen = (RectTransform)extras;
            title.unlockNotification = unlock;
            title.newsNotification = newsParent;
            title.mobileAdOptionsButton = adOptions;
        }

        /// <summary>The music object that TitleScreen instantiates: silent in the menu, a clip for every level.</summary>
        static GameObject MusicPrefab()
        {
            if (musicPrefab) return musicPrefab;
            musicPrefab = Prefab("Music", typeof(AudioSource), typeof(MusicControl));
            Blanks<AudioClip>(musicPrefab.GetComponent<MusicControl>());
            return musicPrefab;
        }

        static void MenuToggle(string name, Transform parent, bool isOn, UnityAction onChange)
        {
            Toggle toggle = Ui(name, parent, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
            toggle.isOn = isOn;
            toggle.onValueChanged.AddListener(on => onChange());
        }

        static Slider MenuSlider(string name, Transform parent, float min, float max, UnityAction onChange)
        {
            Slider slider = Ui(name, parent, typeof(Image), typeof(Slider)).GetComponent<Slider>();
            slider.minValue = min;
            slider.maxValue = max;
            slider.wholeNumbers = true;
            slider.onValueChanged.AddListener(v => onChange());
            return slider;
        }

        static Text Display(string name, Transform parent)
        {
            return Label(name, parent).GetComponent<Text>();
        }

        /// <summary>"Setting Screen": its controls in four sections (the first, display settings, is removed on mobile), each joined to its handler.</summary>
        static GameObject SettingsScreen(Transform c, TitleScreen title, GameObject metaballCamera, AudioSource menuMusic)
        {
            GameObject screen = Ui("Setting Screen", c, typeof(SettingsScreenScript));
            SettingsScreenScript s = screen.GetComponent<SettingsScreenScript>();
            Transform s1 = Ui("Section 1", screen.transform).At(-300, 0).transform;
            Transform s2 = Ui("Section 2", screen.transform).At(-100, 0).transform;
            Transform s3 = Ui("Section 3", screen.transform).At(100, 0).transform;
            Transform s4 = Ui("Section 4", screen.transform).At(300, 0).transform;

            s.resolutionDropdown = Ui("Resolution Dropdown", s1, typeof(Image), typeof(Dropdown)).GetComponent<Dropdown>();
            s.resolutionDropdown.onValueChanged.AddListener(v => s.UpdateWindowSettings());
            MenuToggle("Fullscreen Toggle", s1, false, s.ToggleFullscreen);
            MenuToggle("Vsync Toggle", s1, false, s.ToggleVsync);
            s.targetFPSSelector = MenuSlider("Target FPS Slider", s1, 30, 61, s.UpdateFPSSettings);
            s.targetFPSDisplay = Display("Target FPS Display Text", s1);

            MenuToggle("Fog Toggle", s2, true, s.ToggleFog);
            MenuToggle("Lava Fog Toggle", s2, true, s.ToggleLavaFog);
            MenuToggle("Bloom Toggle", s2, true, s.ToggleBloom);
            MenuToggle("Metaballs Toggle", s2, true, s.ToggleMetaballs);
            MenuToggle("Magnets Toggle", s2, true, s.ToggleMagnets);
            MenuToggle("Menu Animations Toggle", s2, true, s.ToggleMenuAnimations);
            s.lightDetailSelector = MenuSlider("Cat Light Accuracy Slider", s2, 1, 8, s.UpdateLightDetailSetting);
            s.lightDetailDisplay = Display("Cat Light Accuracy Display Text", s2);

            MenuToggle("Companion Vignette Toggle", s3, true, s.ToggleCompanionVignette);
            MenuToggle("Companion Bloom Toggle", s3, true, s.ToggleCompanionBloom);
            MenuToggle("Companion Sun Shafts Toggle", s3, true, s.ToggleCompanionSunShafts);

            MenuToggle("Mute Toggle", s4, false, s.ToggleMute);
            s.mainVolumeSelector = MenuSlider("Main Volume Slider", s4, 0, 100, s.UpdateMainVolumeSetting);
            s.mainVolumeDisplay = Display("Main Volume Display Text", s4);
            s.musicVolumeSelector = MenuSlider("Music Volume Slider", s4, 0, 100, s.UpdateMusicVolumeSetting);
            s.musicVolumeDisplay = Display("Music Volume Display Text", s4);

            Button("Key Mapping Button", screen.transform, title.KeyMappingButtonFunctionActivationFunction).At(-100, -200);
            Button("Apply Button", screen.transform, s.CloseButton).At(100, -200);
            Button("Settings Back Button", screen.transform, title.SettingsBackButtonFunctionActivationFunction).At(0, -250);
            s.metaballCamera = metaballCamera;
            s.menuMusic = menuMusic.gameObject;
            return screen;
        }

        /// <summary>"Key Mapping Screen", away until Settings sends it in: a button and label for every binding, on the keyboard and controller panels.</summary>
        static GameObject KeyMappingScreen(Transform c, TitleScreen title)
        {
            GameObject screen = Ui("Key Mapping Screen", c, typeof(KeyMappingScreen)).At(0, TitleScreen.screenAwayYAxis);
            KeyMappingScreen k = screen.GetComponent<KeyMappingScreen>();
            Transform keyboard = Ui("Keyboard Stuff", screen.transform).transform;
            Transform controller = Ui("Controller Stuff", screen.transform).transform;
            for (int i = 0; i < actions.Length; i++)
            {
                string a = actions[i], field = a.ToLower() + "KeyboardKeyCode";
                GameObject main = Button(a + " Key Main Parent", keyboard, () => k.SelectKeyMapping(field)).At(-100, -30 * i);
                k.Set(a.ToLower() + "KeyboardDisplay", Display(a + " Key Main Text", main.transform));
                GameObject secondary = Button(a + " Key Secondary Parent", keyboard, () => k.SelectKeyMapping(field + "Secondary")).At(100, -30 * i);
                k.Set(a.ToLower() + "KeyboardDisplaySecondary", Display(a + " Key Secondary Text", secondary.transform));
                if (i < 2) continue;
                string button = a.ToLower() + "ButtonController";
                GameObject pad = Button(a + " Controller Parent", controller, () => k.SelectButtonMapping(button)).At(0, -30 * i);
                k.Set(button + "Display", Display(a + " Controller Text", pad.transform));
            }
            Button("Select Keyboard Mappings Button", screen.transform, () => k.SwitchControlEdit("Keyboard")).At(300, 0);
            Button("Select Controller Mappings Button", screen.transform, () => k.SwitchControlEdit("Controller")).At(300, -30);
            Button("Mapping Apply Button", screen.transform, title.KeyMappingBackButtonFunctionActivationFunction).At(300, -240);
            Label("Mapping Warning", screen.transform).At(0, -270);
            Label("XInput Warning", screen.transform).At(0, -300);
            return screen;
        }

        /// <summary>"Extras Screen": its tabs, their panels, and the songs played over the muted menu music.</summary>
        static GameObject ExtrasScreen(Transform c, TitleScreen title, AudioSource menuMusic)
        {
            GameObject screen = Ui("Extras Screen", c, typeof(AudioSource), typeof(ExtrasScreenScript));
            ExtrasScreenScript e = screen.GetComponent<ExtrasScreenScript>();
            Transform t = screen.transform;
            Button("Test Levels Button", t, e.SelectTestLevels).At(-300, 0);
            Button("Unused Music Button", t, e.SelectUnusedMusic).At(-300, -30);
            Button("Development Notes Button", t, e.SelectDevNotes).At(-300, -60);
            Button("Cat Button", t, e.SelectCat).At(-300, -90);
            Button("2 Years Later Button", t, e.SelectTwoYearsLater).At(-300, -120);
            Button("Close Extras Screen Button", t, title.ExtrasBackButtonFunctionActivationFunction).At(-300, -150);

            e.testLevelsContent = Ui("Test Levels Content", t);
            Button("Test Level Game Button", e.testLevelsContent.transform, e.LoadGameTestLevel);
            Button("Test Level Office Button", e.testLevelsContent.transform, e.LoadOfficeLevel).At(0, -30);
            e.unusedMusicContent = Ui("Unused Music Content", t);
            UnityAction[] songs = { e.PlaySong1, e.PlaySong2, e.PlaySong3, e.PlaySong4 };
            for (int i = 0; i < 4; i++) Button("Play Song " + (i + 1) + " Button", e.unusedMusicContent.transform, songs[i]).At(0, -30 * i);
            Button("Stop Songs Button", e.unusedMusicContent.transform, e.StopAllSongs).At(0, -120);
            e.devNotesContent = Ui("Development Notes Content", t);
            Label("Development Notes Text", e.devNotesContent.transform);
            e.catContent = Ui("Cat Content", t, typeof(Image));
            e.twoYearsLaterContent = Ui("2 Years Later Content", t);
            Button("Story Button", e.twoYearsLaterContent.transform, e.ReadStory);

            e.a = screen.GetComponent<AudioSource>();
            e.menuMusic = menuMusic;
            e.song1 = Blank<AudioClip>("Song 1");
            e.song2 = Blank<AudioClip>("Song 2");
            e.song3 = Blank<AudioClip>("Song 3");
            e.song4 = Blank<AudioClip>("Song 4");
            return screen;
        }

        /// <summary>
        /// "Level Select Canvas" with LevelSelectMenu, then UIColors (which hides it at start): the world,
        /// level and pack lists off screen where TitleScreen slides them from, the world header, and
        /// "Loading Text".
        /// </summary>
        static void LevelSelect(TitleScreen title)
        {
            GameObject canvas = Ui("Level Select Canvas", null, typeof(LevelSelectMenu), typeof(UIColors), typeof(CanvasScaler));
            LevelSelectMenu menu = canvas.GetComponent<LevelSelectMenu>();
            UIColors colors = canvas.GetComponent<UIColors>();
            Transform t = canvas.transform;
            Image background = Ui("Level Select Background", t, typeof(Image)).GetComponent<Image>();
            background.color = new Color(0, 0, 0, 0);

            GameObject worlds = Ui("World List", t, typeof(Image)).At(1000, 100);
            for (int w = 1; w <= 9; w++)
            {
                int n = w;
                Image image = Button("World " + w + " Button", worlds.transform, () => menu.ChangeWorld(n)).At(-200 + 50 * w, 0).GetComponent<Image>();
                colors.Set("world" + w + "Image", image);
            }
            GameObject companionWorlds = Ui("World List Companion", t, typeof(Image)).At(1000, 100);
            for (int w = 1; w <= 3; w++)
            {
                int n = 10 * w;
                Image image = Button("World " + w + " Companion Button", companionWorlds.transform, () => menu.ChangeWorld(n)).At(-100 + 50 * w, 0).GetComponent<Image>();
                colors.Set("world" + w + "CompanionImage", image);
            }
            GameObject resetWorlds = Ui("World List Reset", t, typeof(Image)).At(1000, 100);

            GameObject levels = LevelButtons(t, "Level List", "", "", menu.LoadLevel, colors).At(-700, 0);
            GameObject companionLevels = LevelButtons(t, "Companion Level List", "Companion ", "Companion", menu.LoadLevelCompanion, colors).At(-1000, 0);
            GameObject resetLevels = LevelButtons(t, "Reset Level List", "Reset ", "Reset", menu.LoadLevelReset, colors).At(-1000, 0);

            GameObject packs = Ui("Pack List", t, typeof(Image)).At(-1000, -200);
            UnityAction[] select = { title.SelectDefaultPack, title.SelectCompanionPack, title.SelectResetPack };
            for (int p = 0; p < 3; p++)
            {
                GameObject button = Button("Level Pack " + p + " Button", packs.transform, select[p]).At(-150 + 150 * p, 0);
                Label("Level Pack " + p + " Button Text", button.transform, new[] { "Main Game", "Companion", "The Reset" }[p]);
                colors.Set("levelPack" + p + "ButtonImage", button.GetComponent<Image>());
            }

            GameObject info = Ui("World Info", t).At(700, 0);
            Label("World Name", info.transform).At(0, 100);
            Label("World Description", info.transform).At(0, 50);
            Ui("World Image", info.transform, typeof(Image));
            Label("Loading Text", t).At(0, -250).GetComponent<Text>().enabled = false;
            Button("Level Select Back Button", t, title.ExitLevelSelectButton).At(-400, 250);

            Blanks<Sprite>(menu);
            colors.mainCamera = GameObject.Find("Main Camera");
            colors.levelSelectCanvas = canvas;
            colors.worldSelectBackground = worlds.GetComponent<Image>();
            colors.worldSelectBackgroundCompanion = companionWorlds.GetComponent<Image>();
            colors.worldSelectBackgroundReset = resetWorlds.GetComponent<Image>();
            colors.packSelectBackground = packs.GetComponent<Image>();

            title.levelSelectCanvas = canvas;
            title.levelSelectBG = background;
            title.worldList = (RectTransform)worlds.transform;
            title.worldListCompanion = (RectTransform)companionWorlds.transform;
            title.worldListReset = (RectTransform)resetWorlds.transform;
            title.levelListDefault = (RectTransform)levels.transform;
            title.levelListCompanion = (RectTransform)companionLevels.transform;
            title.levelListReset = (RectTransform)resetLevels.transform;
            title.packList = (RectTransform)packs.transform;
            title.worldInfo = (RectTransform)info.transform;
        }

        /// <summary>A level list: ten buttons "{prefix}Level N" with labels "{prefix}Level N Text", each loading its level.</summary>
        static GameObject LevelButtons(Transform parent, string name, string prefix, string imageKind, UnityAction<int> load, UIColors colors)
        {
            GameObject list = Ui(name, parent, typeof(LevelList));
            for (int i = 1; i <= 10; i++)
            {
                int n = i;
                GameObject button = Button(prefix + "Level " + i, list.transform, () => load(n)).At(0, 250 - 45 * i);
                Label(prefix + "Level " + i + " Text", button.transform, "Room " + i);
                colors.Set("level" + i + imageKind + "Image", button.GetComponent<Image>());
            }
            return list;
        }
    }
}
