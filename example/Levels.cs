using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The layer of the blob's pieces and the cat, which the pieces' floor and wall rays leave out.</summary>
        const int PlayerLayer = 8;

        static GameObject playerBomb;

        /// <summary>
        /// A main-world level W{w}L{n}: what every such level has. The blob starts in the corner of
        /// the floor and the left wall, within reach of its down and side rays.
        /// </summary>
        static void WorldLevel(Match name)
        {
            PlayerControls();
            SaveObjects();
            Transform liquid0 = Player();
            LevelCanvas();

            LevelCamera(typeof(MainCamera), liquid0);
            Obj("Metaball Camera", null, typeof(Camera), typeof(MetaballEffect), typeof(PlayerMetaballColorSetup)).At(0, 0, -10);
            Ground();
            Checkpoint();
            Transform exit = Obj("Exit").At(25, 1).transform;
            Obj("Exit Door", exit, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(ExitLevelDoor)).GetComponent<BoxCollider2D>().isTrigger = true;
            Obj("Door Top", exit, typeof(SpriteRenderer)).At(0, 1);

            if (cutscenes.TryGetValue(name.Value, out string ring)) Cutscene(ring);
            if (hints.TryGetValue(name.Value, out string[] hint))
                for (int i = 0; i < hint.Length; i += 2) Label(hint[i], null, hint[i + 1]).At(4 + i, 3).AddComponent<GuideTextChanger>();
            if (name.Value == "W9L10") Finale(liquid0);
        }

        /// <summary>The cutscene (Cinematic) of the levels that grant or take an ability; UniversalControls reads the W4L1 and W7L1 rings' colliders.</summary>
        static readonly Dictionary<string, string> cutscenes = new Dictionary<string, string>
        {
            { "W2L1", "Steam Ring" }, { "W4L1", "Steam Ring" }, { "W6L1", "Summon Ring" },
            { "W7L1", "Steam Ring Loss" }, { "W8L1", "Switch Ring Loss" }, { "W9L1", "Summon Ring Loss" },
        };

        /// <summary>The hints that GuideTextChanger keeps or swaps for a pad's, by scene name: name, keyboard text.</summary>
        static readonly Dictionary<string, string[]> hints = new Dictionary<string, string[]>
        {
            { "W2L1", new[] { "Steam Guide Text", "Z" } },
            { "W4L1", new[] { "Switch Guide Text", "X" } },
            { "W6L2", new[] { "Summon Guide Text", "C" } },
            { "W9L7", new[] { "Guide Text Fly", "Fly", "Guide Text Fly Controller", "Fly" } },
        };

        static GameObject playerEndBeam;

        /// <summary>The cutscene's trigger ring, which plays its own music, and the "Cinematic Edges" that it shows.</summary>
        static void Cutscene(string ring)
        {
            GameObject trigger = Obj(ring, null, typeof(BoxCollider2D), typeof(AudioSource), typeof(Cinematic)).At(8, 1);
            trigger.GetComponent<BoxCollider2D>().isTrigger = true;
            trigger.GetComponent<AudioSource>().clip = Blank<AudioClip>(ring + " Music");
            Ui("Cinematic Edges", null, typeof(Animation));
        }

        /// <summary>
        /// W9L10's ending: "Door" (PreFinalLevel), which the player's touch sends flying into "Final Level"
        /// (FinalLevel), with the texts that fade, the hidden cat, "lol youre ded" held in place and the end beam.
        /// </summary>
        static void Finale(Transform liquid0)
        {
            Obj("Door", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(PreFinalLevel)).At(18, 1);
            GameObject cat = Obj("Final Companion", null, typeof(SpriteRenderer), typeof(BoxCollider2D)).At(28, 1);
            Obj("lol youre ded", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D)).At(22, 8)
                .GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            GameObject end = Label("End Text", null).At(18, 4);
            end.GetComponent<Text>().color = new Color(1, 1, 1, 0);
            if (!playerEndBeam) playerEndBeam = Prefab("Player End Beam", typeof(SpriteRenderer), typeof(PlayerEndBeam));

            GameObject finale = Obj("Final Level", null, typeof(BoxCollider2D), typeof(AudioSource), typeof(FinalLevel)).At(21, 3);
            finale.GetComponent<AudioSource>().clip = Blank<AudioClip>("Final Sound");
            FinalLevel f = finale.GetComponent<FinalLevel>();
            f.companionSprite = cat.GetComponent<SpriteRenderer>();
            f.companionCollider = cat.GetComponent<BoxCollider2D>();
            f.liquid0 = liquid0;
            for (int i = 1; i <= 11; i++) f.Set("text" + i, Label("Final Text " + i, null).At(2 * i, 6).GetComponent<Text>());
            f.textEnd = end.GetComponent<Text>();
            f.textEndTransform = (RectTransform)end.transform;
            f.companionText = Label("Companion Text", null).GetComponent<Text>();
            f.playerEndBeam = playerEndBeam;
        }

        /// <summary>"Main Camera" with the level's camera script, following Liquid 0, with its bloom and the grey effect (on while the cat is controlled).</summary>
        static void LevelCamera(System.Type script, Transform liquid0)
        {
            GameObject camera = Obj("Main Camera", null, typeof(Camera), typeof(AudioListener), script,
                typeof(FollowPlayer), typeof(BloomOptimized), typeof(Grayscale)).At(0, 0, -10);
            camera.GetComponent<FollowPlayer>().player = liquid0;
            camera.GetComponent<Grayscale>().enabled = false;
        }

        /// <summary>The event system, the floor and the two walls.</summary>
        static void Ground()
        {
            Obj("EventSystem", null, typeof(EventSystem));
            Obj("Floor", null, typeof(BoxCollider2D)).Tagged("Floor").At(15, -0.5f).GetComponent<BoxCollider2D>().size = new Vector2(32, 1);
            Obj("Left Wall", null, typeof(BoxCollider2D)).Tagged("Wall").At(-0.5f, 5).GetComponent<BoxCollider2D>().size = new Vector2(1, 10);
            Obj("Right Wall", null, typeof(BoxCollider2D)).Tagged("Wall").At(30.5f, 5).GetComponent<BoxCollider2D>().size = new Vector2(1, 10);
        }

        /// <summary>The blob's checkpoint.</summary>
        static void Checkpoint()
        {
            GameObject checkpoint = Obj("Checkpoint", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(CheckPoint)).At(12, 1);
            checkpoint.GetComponent<BoxCollider2D>().isTrigger = true;
            checkpoint.GetComponent<AudioSource>().clip = Blank<AudioClip>("Checkpoint Sound");
        }

        /// <summary>"Player" with the nine pieces in a 3x3 blob (Liquid 8 in the middle, 0 to 7 where their opening pushes send them), the cat riding Liquid 0, the features and lights.</summary>
        static Transform Player()
        {
            GameObject player = Obj("Player", null, typeof(AudioSource), typeof(PlayerHealth));
            PlayerHealth health = player.GetComponent<PlayerHealth>();
            for (int i = 1; i <= 6; i++) health.Set("meow" + i, Blank<AudioClip>("Meow " + i));

            int[] dx = { 1, -1, 0, 0, 1, 1, -1, -1, 0 }, dy = { 0, 0, 1, -1, 1, -1, 1, -1, 0 };
            Transform liquid0 = null;
            for (int i = 0; i < 9; i++)
            {
                GameObject piece = Obj("Liquid " + i, player.transform, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D),
                    typeof(DistanceJoint2D), typeof(AudioSource), typeof(PlayerLiquidControl), typeof(PlayerJump), typeof(PlayerCollisionControl))
                    .Tagged("Player").At(0.4f + 0.15f * dx[i], 0.4f + 0.15f * dy[i]);
                piece.layer = PlayerLayer;
                piece.transform.localScale = new Vector3(0.1f, 0.1f, 1);
                piece.GetComponent<SpriteRenderer>().color = new Color(0.4f, 0.75f, 0.95f, 1);
                piece.GetComponent<SpriteRenderer>().sprite = Blank<Sprite>("Liquid");
                piece.GetComponent<CircleCollider2D>().radius = PlayerLiquidControl.defaultRadius;
                piece.GetComponent<DistanceJoint2D>().distance = PlayerLiquidControl.defaultDistance;
                PlayerLiquidControl control = piece.GetComponent<PlayerLiquidControl>();
                control.steamColor = new Color(0.9f, 0.9f, 0.9f, 0.6f);
                control.steamMetaColor = new Color(0.85f, 0.85f, 0.9f, 1);
                control.liquidColor = new Color(0.1f, 0.4f, 0.9f, 0.8f);
                control.liquidMetaColor = new Color(0.1f, 0.35f, 0.85f, 1);
                for (int n = 1; n <= 7; n++) control.Set("waterAudio" + n, Blank<AudioClip>("Water " + n));
                control.steamAudio = Blank<AudioClip>("Steam");
                piece.GetComponent<PlayerCollisionControl>().checkRayMask = ~(1 << PlayerLayer);
                if (i == 0)
                {
                    liquid0 = piece.transform;
                    piece.GetComponent<AudioSource>().clip = Blank<AudioClip>("Jump");
                    piece.AddComponent<PlayerBombSummon>().playerBomb = PlayerBomb();
                }
            }

            Obj("Color Lerper", player.transform, typeof(SpriteRenderer));
            Obj("Face", liquid0, typeof(SpriteRenderer));
            Obj("Tail", liquid0, typeof(SpriteRenderer)).transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            Obj("Ear Left", liquid0, typeof(SpriteRenderer)).transform.localScale = new Vector3(22, 22, 1);
            Obj("Ear Right", liquid0, typeof(SpriteRenderer)).transform.localScale = new Vector3(22, 22, 1);
            Obj("2D-Radial Normal", liquid0, typeof(Light2D));
            Obj("2D-Radial Red", liquid0, typeof(Light2D));

            // Carried: hidden in the blob, frozen, its collider (and so its clock) off.
            GameObject cat = Obj("Companion", liquid0, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource), typeof(Companion)).Tagged("Companion");
            cat.layer = PlayerLayer;
            cat.transform.localScale = Vector3.zero;
            cat.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            cat.GetComponent<BoxCollider2D>().enabled = false;
            cat.GetComponent<AudioSource>().clip = Blank<AudioClip>("Companion Steps");
            cat.GetComponent<Companion>().animateIn = true;
            return liquid0;
        }

        /// <summary>The player's bomb and its explosion, templates kept across loads.</summary>
        static GameObject PlayerBomb()
        {
            if (playerBomb) return playerBomb;
            GameObject explosion = Prefab("Player Bomb Explosion", typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ParticleSystem), typeof(PlayerBombExplosion)).Tagged("Player Bomb Explosion");
            playerBomb = Prefab("Player Bomb", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(PlayerBomb));
            playerBomb.GetComponent<AudioSource>().clip = Blank<AudioClip>("Bomb Tick");
            playerBomb.GetComponent<PlayerBomb>().explosion = explosion;
            return playerBomb;
        }

        /// <summary>"Canvas": UniversalControls, the touch controls (removed on desktop), the HUD, the pause screen, the intro text and the loading image.</summary>
        static void LevelCanvas()
        {
            GameObject canvasObject = Ui("Canvas", null, typeof(Selectable), typeof(UniversalControls));
            Transform canvas = canvasObject.transform;
            UniversalControls controls = canvasObject.GetComponent<UniversalControls>();
            controls.sOn = Blank<Sprite>("Sound On");
            controls.sOff = Blank<Sprite>("Sound Off");

            // Left and right must be children 0 and 2.
            Transform touch = Ui("Controls", canvas).transform;
            Button("Left Button", touch, null).Pointer(controls.LeftButton, controls.LeftButtonUp).AddComponent<TouchControlButton>();
            TouchButton("Jump Button", touch, null).Pointer(controls.JumpButton, controls.JumpButtonUp);
            Button("Right Button", touch, null).Pointer(controls.RightButton, controls.RightButtonUp).AddComponent<TouchControlButton>();
            TouchButton("Liquid Button", touch, null).Pointer(controls.LiquidButton, controls.LiquidButtonUp);
            TouchButton("Steam Button", touch, null).Pointer(controls.SteamButton, controls.SteamButtonUp);
            TouchButton("Switch Button", touch, controls.SwitchControl);
            TouchButton("Summon Button", touch, controls.SummonButton);
            Transform companionTouch = Ui("Companion Controls", canvas).transform;
            Button("Companion Left Button", companionTouch, null).Pointer(controls.LeftButton, controls.LeftButtonUp).AddComponent<TouchControlButton>();
            Button("Companion Switch Button", companionTouch, controls.SwitchControl).AddComponent<TouchControlButton>();
            Button("Companion Right Button", companionTouch, null).Pointer(controls.RightButton, controls.RightButtonUp).AddComponent<TouchControlButton>();
            Transform pack1 = Ui("Level Pack 1 Controls", canvas).transform;
            Button("Level Pack 1 Primary Button Mobile", pack1, null).Pointer(controls.LevelPack1PrimaryButtonDown, controls.LevelPack1PrimaryButtonUp).AddComponent<TouchControlButton>();
            Label("Companion Time", canvas, "100");
            Button("Pause Button", canvas, controls.PauseButton);

            Transform hud = Ui("Health", canvas).transform;
            for (int i = 1; i <= 3; i++)
            {
                Ui("Health " + i, hud, typeof(Image)).GetComponent<Image>().color = new Color(0.4f, 0.75f, 0.95f, 1);
                Ui("Health " + i + " Face", hud, typeof(Image)).GetComponent<Image>().color = Color.white;
            }

            Label("Level Intro Text", canvas).AddComponent<LevelIntroText>();

            Transform pause = Ui("Pause Screen", canvas).transform;
            Button("Resume Button", pause, controls.CanvasResumeButton);
            Button("Restart Button", pause, controls.RestartButton);
            Button("Exit Button", pause, controls.ExitButton);
            Button("Mute Button", pause, controls.MuteButton).GetComponent<Image>().sprite = controls.sOn;

            // Its parent blanks its sprite in LP1L1 to LP1L10.
            Transform loading = Ui("Loading Image Parent", canvas, typeof(LoadingImageParent)).transform;
            Ui("Loading Image", loading, typeof(Image), typeof(LoadingImage)).GetComponent<Image>().sprite = Blank<Sprite>("Loading Image");
        }

        /// <summary>A touch button with its label, which UniversalControls shows and hides with it.</summary>
        static GameObject TouchButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
        {
            GameObject button = Button(name, parent, onClick);
            button.AddComponent<TouchControlButton>();
            Label(name + " Text", button.transform, name.Replace(" Button", ""));
            return button;
        }
    }
}
