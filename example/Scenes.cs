using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using static Host.Kit;

namespace Host
{
    /// <summary>
    /// Builds each scene's objects when it loads, as the scene files would hold them. A name
    /// without a builder loads as an empty scene, and says so.
    /// </summary>
    public static partial class Scenes
    {
        static readonly Dictionary<string, Action> named = new Dictionary<string, Action>
        {
            { "Setup", Setup },
            { "Intro", Intro },
            { "Main Menu", MainMenu },
            { "Credits", MainCredits },
            { "LP1 Credits", CompanionCredits },
            { "LP2 Credits", ResetCredits },
        };

        /// <summary>Level kinds: each holds what every level of its kind has.</summary>
        static readonly List<KeyValuePair<Regex, Action<Match>>> kinds = new List<KeyValuePair<Regex, Action<Match>>>
        {
            new KeyValuePair<Regex, Action<Match>>(new Regex(@"^W([1-9])L([1-9]|10)$"), WorldLevel),
            new KeyValuePair<Regex, Action<Match>>(new Regex(@"^LP1L([1-9]|[12][0-9]|30)$"), CompanionLevel),
            new KeyValuePair<Regex, Action<Match>>(new Regex(@"^LP2L([1-9]|10)$"), ResetLevel),
        };

        public static void Install() { SceneManager.sceneLoaded += (scene, mode) => Build(scene.name); }

        static void Build(string name)
        {
            if (named.TryGetValue(name, out Action build)) { build(); return; }
            foreach (var kind in kinds)
            {
                Match m = kind.Key.Match(name);
                if (m.Success) { kind.Value(m); return; }
            }
            Console.WriteLine("Scene \"" + name + "\" has no builder: it loads as an empty scene.");
        }

        /// <summary>"Player Controls Manager" under its parent, as the menu holds it. Its Awake keeps the parent across loads, so a scene makes one only where none came along.</summary>
        static void PlayerControls()
        {
            if (GameObject.Find("Player Controls Manager") != null) return;
            Obj("Player Controls Manager", Obj("Player Controls").transform, typeof(PlayerControlsManager));
        }

        /// <summary>The unlock counters and their writer, which the menu and every level hold.</summary>
        static void SaveObjects()
        {
            Obj("Save Progress", null, typeof(SaveProgress));
            Obj("Save Data Writer", null, typeof(SaveDataWriter));
        }

        static void Setup()
        {
            Obj("Setup UI", null, typeof(SetupUI));
        }

        static void Intro()
        {
            Transform canvas = Ui("Canvas").transform;
            var triangles = new SpriteRenderer[3];
            var animations = new Animation[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject t = Obj("Triangle " + (i + 1), null, typeof(SpriteRenderer), typeof(Animation));
                triangles[i] = t.GetComponent<SpriteRenderer>();
                animations[i] = t.GetComponent<Animation>();
            }
            GameObject intro = Obj("Intro", null, typeof(AudioSource), typeof(Intro));
            intro.GetComponent<AudioSource>().clip = Blank<AudioClip>("Intro Sound");
            intro.GetComponent<Intro>()
                .Set("triangles", triangles)
                .Set("animations", animations)
                .Set("audioSource", intro.GetComponent<AudioSource>())
                .Set("loadingText", (RectTransform)Label("Loading Text", canvas, "Loading...").transform)
                .Set("gameSceneName", "Main Menu");
        }
    }
}
