/*
 * Ends each LP1 level when the object named "Real Companion" enters the trigger. Unity runs
 * OnTriggerEnter2D as a coroutine because it returns IEnumerator. That lets the handler freeze the
 * companion and fade the screen to black while fading the companion out over 50 short waits, and
 * only then pick the next scene. The switch loads LP1L(n+1) from LP1Ln and raises
 * levelUnlockCompanion to n if it was lower; finishing LP1L30 loads nothing. Achievements are tied
 * to finishing levels 10, 20 and 30, and progress is written at the end through the static
 * SaveDataWriter.SaveProgress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class LP1exitDoor : MonoBehaviour
{
    /// <summary>
    /// Looked up by name in Start, so a "Save Progress" object must exist in the scene before the
    /// door is used.
    /// </summary>
    public SaveProgress saveProgress;
    public void Start()
    {
        saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
    }

    public IEnumerator OnTriggerEnter2D(Collider2D t)
    {
        // Only this exact name reacts; every other collider entering the trigger has no effect.
        if(t.gameObject.name == "Real Companion")
        {
            GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = Vector3.one;
            Image fade = GameObject.Find("Loading Image").GetComponent<Image>();

            GameObject companion = GameObject.Find("Real Companion");
            SpriteRenderer companionSprite = companion.GetComponent<SpriteRenderer>();
            fade.gameObject.GetComponent<RectTransform>().localScale = Vector3.one;

            // The loading image's LoadingImage component is destroyed before this method starts
            // writing the image's alpha below.
            Destroy(fade.gameObject.GetComponent<LoadingImage>());
            companion.GetComponent<BoxCollider2D>().enabled = false;
            // Freezing the body, zeroing its velocity and disabling its collider and RealCompanion
            // script keep the companion still and out of further contacts while the fade plays.
            companion.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            companion.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
            companion.GetComponent<RealCompanion>().move = false;
            companion.GetComponent<RealCompanion>().enabled = false;
            // Starting at 0.01 and adding 0.02 fifty times, the fade ends at about 1.01, fully
            // opaque.
            fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, 0.01f);
            // The timer component on "Real Companion Timer" is removed, so it no longer runs
            // during or after the fade.
            Destroy(GameObject.Find("Real Companion Timer").GetComponent<RealCompanionTimer>());

            // Fade to black and fade out the companion
            for(int i = 0; i < 50; i++)
            {
                fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, fade.color.a + 0.02f);
                // The companion loses 0.04 per step, so from alpha 1 it is invisible after 25 of
                // the 50 steps, and the value keeps falling below zero after that.
                companionSprite.color = new Color(companionSprite.color.r, companionSprite.color.g, companionSprite.color.b, companionSprite.color.a - 0.04f);
                // Each step waits at least 0.01 s, so the sequence lasts at least half a second,
                // and longer at low frame rates.
                yield return new WaitForSeconds(0.01f);
            }

            // Load next scene and unlock it (if its not already unlocked)
            switch(SceneManager.GetActiveScene().name)
            {
                // LoadScene is called before the unlock is set, but Unity completes a scene load
                // in a later frame, so the rest of this method, including the save, still runs.
                case "LP1L1": {
                    SceneManager.LoadScene("LP1L2");
                    // Each case raises the unlock to the number of the level just finished and
                    // never lowers it; finishing LP1L5 with a stored 8 leaves 8.
                    if(saveProgress.levelUnlockCompanion < 1)
                        saveProgress.levelUnlockCompanion = 1;
                    break; }
                case "LP1L2": {
                    SceneManager.LoadScene("LP1L3");
                    if(saveProgress.levelUnlockCompanion < 2)
                        saveProgress.levelUnlockCompanion = 2;
                    break; }
                case "LP1L3": {
                    SceneManager.LoadScene("LP1L4");
                    if(saveProgress.levelUnlockCompanion < 3)
                        saveProgress.levelUnlockCompanion = 3;
                    break; }
                case "LP1L4": {
                    SceneManager.LoadScene("LP1L5");
                    if(saveProgress.levelUnlockCompanion < 4)
                        saveProgress.levelUnlockCompanion = 4;
                    break; }
                case "LP1L5": {
                    SceneManager.LoadScene("LP1L6");
                    if(saveProgress.levelUnlockCompanion < 5)
                        saveProgress.levelUnlockCompanion = 5;
                    break; }
                case "LP1L6": {
                    SceneManager.LoadScene("LP1L7");
                    if(saveProgress.levelUnlockCompanion < 6)
                        saveProgress.levelUnlockCompanion = 6;
                    break; }
                case "LP1L7": {
                    SceneManager.LoadScene("LP1L8");
                    if(saveProgress.levelUnlockCompanion < 7)
                        saveProgress.levelUnlockCompanion = 7;
                    break; }
                case "LP1L8": {
                    SceneManager.LoadScene("LP1L9");
                    if(saveProgress.levelUnlockCompanion < 8)
                        saveProgress.levelUnlockCompanion = 8;
                    break; }
                case "LP1L9": {
                    SceneManager.LoadScene("LP1L10");
                    if(saveProgress.levelUnlockCompanion < 9)
                        saveProgress.levelUnlockCompanion = 9;
                    break; }
                case "LP1L10": {
                    SceneManager.LoadScene("LP1L11");
                    if(saveProgress.levelUnlockCompanion < 10)
                    {
                        saveProgress.levelUnlockCompanion = 10;
                        // This sits inside the guard, so the achievement fires only when the
                        // unlock first reaches 10.
                        AchievementManager.UnlockAchievement(0, "ACHIEVEMENT_ID_COMPLETE_LP1_1", "COMPLETE_LP1_1");
                    }
                    break; }
                case "LP1L11": {
                    SceneManager.LoadScene("LP1L12");
                    if(saveProgress.levelUnlockCompanion < 11)
                        saveProgress.levelUnlockCompanion = 11;
                    break; }
                case "LP1L12": {
                    SceneManager.LoadScene("LP1L13");
                    if(saveProgress.levelUnlockCompanion < 12)
                        saveProgress.levelUnlockCompanion = 12;
                    break; }
                case "LP1L13": {
                    SceneManager.LoadScene("LP1L14");
                    if(saveProgress.levelUnlockCompanion < 13)
                        saveProgress.levelUnlockCompanion = 13;
                    break; }
                case "LP1L14": {
                    SceneManager.LoadScene("LP1L15");
                    if(saveProgress.levelUnlockCompanion < 14)
                        saveProgress.levelUnlockCompanion = 14;
                    break; }
                case "LP1L15": {
                    SceneManager.LoadScene("LP1L16");
                    if(saveProgress.levelUnlockCompanion < 15)
                        saveProgress.levelUnlockCompanion = 15;
                    break; }
                case "LP1L16": {
                    SceneManager.LoadScene("LP1L17");
                    if(saveProgress.levelUnlockCompanion < 16)
                        saveProgress.levelUnlockCompanion = 16;
                    break; }
                case "LP1L17": {
                    SceneManager.LoadScene("LP1L18");
                    if(saveProgress.levelUnlockCompanion < 17)
                        saveProgress.levelUnlockCompanion = 17;
                    break; }
                case "LP1L18": {
                    SceneManager.LoadScene("LP1L19");
                    if(saveProgress.levelUnlockCompanion < 18)
                        saveProgress.levelUnlockCompanion = 18;
                    break; }
                case "LP1L19": {
                    SceneManager.LoadScene("LP1L20");
                    if(saveProgress.levelUnlockCompanion < 19)
                        saveProgress.levelUnlockCompanion = 19;
                    break; }
                case "LP1L20": {
                    SceneManager.LoadScene("LP1L21");
                    if(saveProgress.levelUnlockCompanion < 20)
                        saveProgress.levelUnlockCompanion = 20;
                    // This sits outside the guard, so the call runs every time LP1L20 is finished,
                    // not only the first time.
                    AchievementManager.UnlockAchievement(0, "ACHIEVEMENT_ID_COMPLETE_LP1_2", "COMPLETE_LP1_2");
                    break; }
                case "LP1L21": {
                    SceneManager.LoadScene("LP1L22");
                    if(saveProgress.levelUnlockCompanion < 21)
                        saveProgress.levelUnlockCompanion = 21;
                    break; }
                case "LP1L22": {
                    SceneManager.LoadScene("LP1L23");
                    if(saveProgress.levelUnlockCompanion < 22)
                        saveProgress.levelUnlockCompanion = 22;
                    break; }
                case "LP1L23": {
                    SceneManager.LoadScene("LP1L24");
                    if(saveProgress.levelUnlockCompanion < 23)
                        saveProgress.levelUnlockCompanion = 23;
                    break; }
                case "LP1L24": {
                    SceneManager.LoadScene("LP1L25");
                    if(saveProgress.levelUnlockCompanion < 24)
                        saveProgress.levelUnlockCompanion = 24;
                    break; }
                case "LP1L25": {
                    SceneManager.LoadScene("LP1L26");
                    if(saveProgress.levelUnlockCompanion < 25)
                        saveProgress.levelUnlockCompanion = 25;
                    break; }
                case "LP1L26": {
                    SceneManager.LoadScene("LP1L27");
                    if(saveProgress.levelUnlockCompanion < 26)
                        saveProgress.levelUnlockCompanion = 26;
                    break; }
                case "LP1L27": {
                    SceneManager.LoadScene("LP1L28");
                    if(saveProgress.levelUnlockCompanion < 27)
                        saveProgress.levelUnlockCompanion = 27;
                    break; }
                case "LP1L28": {
                    SceneManager.LoadScene("LP1L29");
                    if(saveProgress.levelUnlockCompanion < 28)
                        saveProgress.levelUnlockCompanion = 28;
                    break; }
                case "LP1L29": {
                    SceneManager.LoadScene("LP1L30");
                    if(saveProgress.levelUnlockCompanion < 29)
                        saveProgress.levelUnlockCompanion = 29;
                    break; }
                // No scene is loaded from this case, so the handler saves and ends while still in
                // the current scene.
                case "LP1L30":
                {
                    if(saveProgress.levelUnlockCompanion < 30)
                        saveProgress.levelUnlockCompanion = 30;
                    // Called on every finish of LP1L30, like the level 20 achievement.
                    AchievementManager.UnlockAchievement(0, "ACHIEVEMENT_ID_COMPLETE_LP1_3", "COMPLETE_LP1_3");
                    break; }
            }

            GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();
            // Runs for every scene name, including names that match no case, which save the
            // unchanged values.
            SaveDataWriter.SaveProgress();
        }
    }
}
