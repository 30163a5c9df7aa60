/*
 * Ends each LP2 level, played from LP2L10 down to LP2L1, when "Liquid 0" enters the door's
 * trigger. Each case loads the next lower-numbered level and raises levelUnlockReset to the count
 * of levels finished so far, then progress is saved. Finishing LP2L1 starts SlowFade instead.
 * SlowFade blacks out the screen, shows and hides the goodbye text, silences the music on "Level
 * Pack 2 Audio" and loads "LP2 Credits".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LP2exitDoor : MonoBehaviour
{
    public SaveProgress saveProgress;
    public void Start()
    {
        saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
    }

    public void OnTriggerEnter2D(Collider2D t)
    {
        if(t.gameObject.name == "Liquid 0")
        {
            GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = Vector3.one;
            Image fade = GameObject.Find("Loading Image").GetComponent<Image>();
            if(SceneManager.GetActiveScene().name != "LP2L1")
                fade.gameObject.GetComponent<RectTransform>().localScale = Vector3.one;

            switch(SceneManager.GetActiveScene().name)
            {
                // The unlock counts finished levels, so LP2Ln sets 11 - n: LP2L10 gives 1 and
                // LP2L4 gives 7, and a larger stored value is never lowered.
                case "LP2L10": {
                    SceneManager.LoadScene("LP2L9");
                    if(saveProgress.levelUnlockReset < 1)
                        saveProgress.levelUnlockReset = 1;
                    break; }

                case "LP2L9": {
                    SceneManager.LoadScene("LP2L8");
                    if(saveProgress.levelUnlockReset < 2)
                        saveProgress.levelUnlockReset = 2;
                    break; }

                case "LP2L8": {
                    SceneManager.LoadScene("LP2L7");
                    if(saveProgress.levelUnlockReset < 3)
                        saveProgress.levelUnlockReset = 3;
                    break; }

                case "LP2L7": {
                    SceneManager.LoadScene("LP2L6");
                    if(saveProgress.levelUnlockReset < 4)
                        saveProgress.levelUnlockReset = 4;
                    break; }

                case "LP2L6": {
                    SceneManager.LoadScene("LP2L5");
                    if(saveProgress.levelUnlockReset < 5)
                        saveProgress.levelUnlockReset = 5;
                    break; }

                case "LP2L5": {
                    SceneManager.LoadScene("LP2L4");
                    if(saveProgress.levelUnlockReset < 6)
                        saveProgress.levelUnlockReset = 6;
                    break; }

                case "LP2L4": {
                    SceneManager.LoadScene("LP2L3");
                    if(saveProgress.levelUnlockReset < 7)
                        saveProgress.levelUnlockReset = 7;
                    break; }

                case "LP2L3": {
                    SceneManager.LoadScene("LP2L2");
                    if(saveProgress.levelUnlockReset < 8)
                        saveProgress.levelUnlockReset = 8;
                    break; }

                case "LP2L2": {
                    SceneManager.LoadScene("LP2L1");
                    if(saveProgress.levelUnlockReset < 9)
                        saveProgress.levelUnlockReset = 9;
                    break; }

                case "LP2L1": {
                    // StartCoroutine runs SlowFade up to its first yield at once, so the collider
                    // is off and the image is transparent black before the unlock below is set.
                    StartCoroutine(SlowFade());
                    if(saveProgress.levelUnlockReset < 10)
                    {
                        saveProgress.levelUnlockReset = 10;
                        // This sits inside the guard, so the achievement fires only when the
                        // unlock first reaches 10.
                        AchievementManager.UnlockAchievement(0, "ACHIEVEMENT_ID_COMPLETE_LP2", "COMPLETE_LP2");
                    }
                    break; }
            }

            GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();
            // Runs before SlowFade finishes, so progress for the last level is saved seconds
            // before the credits load.
            SaveDataWriter.SaveProgress();
        }
    }

    public IEnumerator SlowFade()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;   // Turn off collider to make sure nothing goes bad

        Image fade = GameObject.Find("Loading Image").GetComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
        
        // Steps of 0.01 take about 100 waits, each of at least 0.01 s, to reach full black.
        while(fade.color.a < 1f)
        {
            fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, fade.color.a + 0.01f);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(2f);

        Text text = GameObject.Find("Goodbye Text").GetComponent<Text>();
        while(text.color.a < 1f)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a + 0.01f);
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(2f);

        AudioSource music = GameObject.Find("Level Pack 2 Audio").GetComponent<AudioSource>();
        // Unity clamps AudioSource volume to the range 0 to 1, so subtracting 0.02 stops at 0 and
        // the loop ends after about 50 steps.
        while(music.volume > 0f)
        {
            music.volume -= 0.02f;
            yield return new WaitForSeconds(0.01f);
        }

        // Alpha falls by 0.03 and is not clamped here, so it may end slightly below zero after
        // about 34 steps.
        while(text.color.a > 0f)
        {
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - 0.03f);
            yield return new WaitForSeconds(0.01f);
        }
        // With the three 2 s pauses, the credits arrive at least six seconds after the fade
        // begins, plus the time the stepped fades take.
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("LP2 Credits");
    }
}
