/*
 * Plays a timed credits sequence and then returns to the main menu. Start looks up the scene
 * objects, sets the music volume from the saved setting, starts the subtitle fade-in and picks a
 * branch from the active scene name. The Credits coroutine holds for 30 seconds and fades the
 * music out. It then fades the thank-you text (other scenes) or slides and fades the Cute image
 * and records an unlock flag (the "Credits" scene). The "LP2 Credits" scene adds five captions
 * shown one after another in the thank-you text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreditsScript : MonoBehaviour {

    public AudioSource music;
    public Text subTitle;
    public RectTransform thankYou;
    public Text thankYouText;
    public RectTransform cute;
    public Image cuteImage;
    public bool isMainGame = true;
    public bool resetPack;
	// Use this for initialization
	public void Start () {
        // These are found by name, so the scene must contain active objects called Canvas, Thank
        // You and Sub Title, since GameObject.Find skips inactive objects.
        music = GameObject.Find("Canvas").GetComponent<AudioSource>();
        thankYou = GameObject.Find("Thank You").GetComponent<RectTransform>();
        thankYouText = GameObject.Find("Thank You").GetComponent<Text>();


        // The setting is an integer percentage, so 80 gives 0.8; a missing key reads as 0, which
        // mutes the music and makes the later fade loop end at once.
        music.volume = PlayerPrefs.GetInt("MainVolumeSetting") / 100f;

        subTitle = GameObject.Find("Sub Title").GetComponent<Text>();
        // Alpha starts at zero so that SubTitleColorLerp can fade the subtitle in.
        subTitle.color = new Color(subTitle.color.r, subTitle.color.g, subTitle.color.b, 0);
        StartCoroutine(SubTitleColorLerp());
        if (SceneManager.GetActiveScene().name == "Credits")
        {
            isMainGame = true;
            // The Cute object is looked up only in this scene, which is also the only case where
            // the Credits coroutine uses it.
            cute = GameObject.Find("Cute").GetComponent<RectTransform>();
            cuteImage = GameObject.Find("Cute").GetComponent<Image>();
        }
        else
        {
            isMainGame = false;
        }

        if(SceneManager.GetActiveScene().name == "LP2 Credits")
        {
            resetPack = true;
        }
        else
        {
            resetPack = false;
        }
        StartCoroutine(Credits());
	}

    /// <summary>
    /// Raises alpha by 0.01 per step until it reaches 1, about 100 steps; each wait lasts at least
    /// one frame, so the fade takes longer at low frame rates.
    /// </summary>
    public IEnumerator SubTitleColorLerp()
    {
        while(subTitle.color.a < 1)
        {
            subTitle.color = new Color(subTitle.color.r, subTitle.color.g, subTitle.color.b, subTitle.color.a + 0.01f);
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator Credits()
    {
        yield return new WaitForSeconds(30);
        
        while(music.volume > 0)
        {
            // The Canvas AudioSource is found again by name, as in Start; starting from 0.8, this
            // takes about 80 steps of 0.05 seconds each.
            GameObject.Find("Canvas").GetComponent<AudioSource>().volume = GameObject.Find("Canvas").GetComponent<AudioSource>().volume - 0.01f;
            yield return new WaitForSeconds(0.05f);
        }

        // Runs only outside the main credits scene and fades the thank-you text out.
        while(isMainGame == false && thankYouText.color.a > 0)
        {
            thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
            yield return new WaitForSeconds(0.01f);
        }

        if (isMainGame == true)
        {
            // A Lerp with t = 0.01 moves 1% of the remaining distance per step and never quite
            // reaches -2885, so the loop stops 0.15 short of it; the thank-you text loses 0.01
            // alpha on every step.
            while(cute.localPosition.y < -2885.15f)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);

                cute.localPosition = new Vector3(cute.localPosition.x, Mathf.Lerp(cute.localPosition.y, -2885f, 0.01f), cute.localPosition.z);

                yield return new WaitForSeconds(0.01f);
            }

            while(cuteImage.color.a > 0)
            {
                cuteImage.color = new Color(cuteImage.color.r, cuteImage.color.g, cuteImage.color.b, cuteImage.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }

            // The flag is written only when the key is absent, so an existing value is left
            // unchanged.
            if (!PlayerPrefs.HasKey("ShowUnlockMessage"))
            {
                PlayerPrefs.SetInt("ShowUnlockMessage", 1);
                PlayerPrefs.Save();
            }
        }

        // resetPack is true only in the LP2 Credits scene; other scenes pause one second before
        // the menu loads.
        if(resetPack == false)
        {
            yield return new WaitForSeconds(1);
        }
        else
        {
            yield return new WaitForSeconds(3);
            // The text was already faded out above, since this is not the main credits scene. Each
            // caption is set, faded in, held two seconds (the last one four), faded out, then
            // followed by a two-second pause.
            thankYouText.text = "The cat had been going through these maze like rooms for what felt like forever, and they just seemed to be continuing.";
            while(thankYouText.color.a < 1)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            while (thankYouText.color.a > 0)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            thankYouText.text = "Her owner started acting weirdly,\nand locked her in here.";
            while (thankYouText.color.a < 1)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            while (thankYouText.color.a > 0)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            thankYouText.text = "She wasn’t exactly sure why he was acting like that.";
            while (thankYouText.color.a < 1)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            while (thankYouText.color.a > 0)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            thankYouText.text = "He said that the cat reminded him of someone.";

            while (thankYouText.color.a < 1)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            while (thankYouText.color.a > 0)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);

            thankYouText.text = "She couldn’t remember who.";

            while (thankYouText.color.a < 1)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a + 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(4);

            while (thankYouText.color.a > 0)
            {
                thankYouText.color = new Color(thankYouText.color.r, thankYouText.color.g, thankYouText.color.b, thankYouText.color.a - 0.01f);
                yield return new WaitForSeconds(0.01f);
            }
            yield return new WaitForSeconds(2);
        }

        // Every branch reaches this once its fades have finished.
        SceneManager.LoadScene("Main Menu");
    }
}
