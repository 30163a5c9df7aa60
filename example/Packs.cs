using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        static GameObject buttonParticles;

        /// <summary>
        /// A companion level LP1L{n}: what every such level has. The player steers "Real Companion"
        /// against the timer; a button switches the firewall off, a physical button removes
        /// "Wall 1", the enemy takes time away and the checkpoint adds it. LP1L30 ends at "LP1 End".
        /// </summary>
        static void CompanionLevel(Match name)
        {
            PlayerControls();
            SaveObjects();
            LevelCanvas();
            Transform canvas = GameObject.Find("Canvas").transform;
            GameObject timer = Label("Real Companion Timer", canvas, "100");
            timer.AddComponent<AudioSource>().clip = Blank<AudioClip>("Timer Tick");
            timer.AddComponent<RealCompanionTimer>();

            GameObject companion = Obj("Real Companion", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(RealCompanion))
                .Tagged("Companion").At(2, 0.5f);
            companion.GetComponent<SpriteRenderer>().sprite = Blank<Sprite>("Real Companion");
            companion.GetComponent<SpriteRenderer>().color = new Color(1f, 0.85f, 0.4f, 1);
            Obj("Real Companion Particles", companion.transform, typeof(ParticleSystem));

            GameObject camera = Obj("Main Camera LP1", null, typeof(Camera), typeof(AudioListener), typeof(MainCameraLP1), typeof(FollowPlayer),
                typeof(BloomOptimized), typeof(VignetteAndChromaticAberration), typeof(SunShafts)).At(0, 0, -10);
            camera.GetComponent<FollowPlayer>().player = companion.transform;
            Ground();

            Obj("Real Companion Checkpoint", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).At(12, 1).GetComponent<BoxCollider2D>().isTrigger = true;
            Obj("LP1 Enemy", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(LP1Enemy)).Tagged("Enemy").At(8, 0.5f);

            Obj("Real Companion Button", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(RealCompanionButton)).At(15, 0.1f);
            GameObject firewall = Obj("Firewall", null, typeof(BoxCollider2D), typeof(AudioSource)).Tagged("Fire").At(18, 1);
            firewall.GetComponent<BoxCollider2D>().isTrigger = true;
            firewall.GetComponent<AudioSource>().clip = Blank<AudioClip>("Firewall Off");
            foreach (string part in new[] { "Firewall Particles", "Firewall Particles Outline Orange", "Firewall Particles Outline White" })
                Obj(part, firewall.transform, typeof(ParticleSystem));

            GameObject wall = Obj("Wall 1", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).Tagged("Wall").At(22, 1);
            Obj("Level Pack 1 Physical Button", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(LevelPack1PhysicalButton)).At(20, 0.1f)
                .GetComponent<LevelPack1PhysicalButton>().Set("destroy", true).Set("destroyableObject", wall).Set("buttonParticles", ButtonParticles());

            // LP1L30 ends at "LP1 End" instead: the door's fade there loads nothing.
            if (name.Groups[1].Value != "30")
                Obj("Exit Door", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(LP1exitDoor)).At(25, 1).GetComponent<BoxCollider2D>().isTrigger = true;
            else Obj("LP1 End", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(LP1End)).At(25, 1);

            GameObject music = Obj("Level Pack 1 Audio", null, typeof(AudioSource), typeof(LevelPackAudio));
            music.GetComponent<LevelPackAudio>().Set("set1", Blank<AudioClip>("Level Pack 1 Set 1")).Set("set2", Blank<AudioClip>("Level Pack 1 Set 2"))
                .Set("set3", Blank<AudioClip>("Level Pack 1 Set 3"));
        }

        /// <summary>The physical button's particles and sound, a template kept across loads; its copy removes itself once the sound ends.</summary>
        static GameObject ButtonParticles()
        {
            if (buttonParticles) return buttonParticles;
            buttonParticles = Prefab("Button Particles", typeof(ParticleSystem), typeof(AudioSource), typeof(LevelPackDestroyAudio));
            buttonParticles.GetComponent<AudioSource>().clip = Blank<AudioClip>("Button Pressed");
            return buttonParticles;
        }

        /// <summary>
        /// A reset level LP2L{n}: what every such level has. The blob and the cat as in a main-world
        /// level, the camera with LP2Camera, the pack's door and music; LP2L1 holds the goodbye text.
        /// </summary>
        static void ResetLevel(Match name)
        {
            PlayerControls();
            SaveObjects();
            Transform liquid0 = Player();
            LevelCanvas();
            if (name.Groups[1].Value == "1")
                Label("Goodbye Text", GameObject.Find("Canvas").transform, "Goodbye.").GetComponent<Text>().color = new Color(1, 1, 1, 0);

            LevelCamera(typeof(LP2Camera), liquid0);
            Ground();
            Checkpoint();
            Obj("Exit Door", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(LP2exitDoor)).At(25, 1).GetComponent<BoxCollider2D>().isTrigger = true;

            Obj("Level Pack 2 Audio", null, typeof(AudioSource), typeof(LevelPack2Audio))
                .GetComponent<LevelPack2Audio>().set1 = Blank<AudioClip>("Level Pack 2 Music");
        }

        /// <summary>"LP1 Credits": the credits, with the clock that ticks every second.</summary>
        static void CompanionCredits()
        {
            CreditsScene("Level Pack 1 Credits Music");
            Obj("Credits Tick", null, typeof(AudioSource), typeof(LP1CreditsTick)).GetComponent<AudioSource>().clip = Blank<AudioClip>("Tick");
        }

        /// <summary>"LP2 Credits": the credits, then the story told line by line.</summary>
        static void ResetCredits()
        {
            CreditsScene("Level Pack 2 Credits Music");
        }
    }
}
