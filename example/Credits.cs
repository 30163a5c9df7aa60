using UnityEngine;
using UnityEngine.UI;
using static Host.Kit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>"Credits", the main game's: the credits with the "Cute" picture that rises and fades before the menu.</summary>
        static void MainCredits()
        {
            Transform canvas = CreditsScene("Credits Music");
            GameObject cute = Ui("Cute", canvas, typeof(Image)).At(0, -3085);
            cute.GetComponent<Image>().sprite = Blank<Sprite>("Cute");
        }

        /// <summary>
        /// What every credits scene holds: "Canvas" with its music (an AudioSource that plays on
        /// awake) and CreditsScript, "Sub Title" and "Thank You". Returns the canvas, for a scene's own objects.
        /// </summary>
        static Transform CreditsScene(string music)
        {
            GameObject canvas = Ui("Canvas", null, typeof(AudioSource), typeof(CreditsScript));
            AudioSource source = canvas.GetComponent<AudioSource>();
            source.clip = Blank<AudioClip>(music);
            source.Play();
            Label("Sub Title", canvas.transform, "Credits").At(0, 200);
            Label("Thank You", canvas.transform, "Thank you for playing!");
            return canvas.transform;
        }
    }
}
