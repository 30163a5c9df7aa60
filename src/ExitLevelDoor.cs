/*
 * Tints the exit door by level and, when "Liquid 0" touches it, records progress and moves on to
 * the next level. Start looks up the save objects and applies a grey shade to the door and its
 * sibling "Door Top". ExitLevel parses the scene name into world and room, fires achievements,
 * shows the loading image, raises the saved unlock count and clears the checkpoint key. It then
 * loads either the next room or, after room 10 of world 9, the credits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ExitLevelDoor : MonoBehaviour
{
    // Save progress
    public SaveProgress saveProgress;
    public SaveDataWriter saveDataWriter;

    public void Start()
    {
        saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
        saveDataWriter = GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();

        SpriteRenderer doorSprite = gameObject.GetComponent<SpriteRenderer>();
        SpriteRenderer doorTop = transform.parent.Find("Door Top").GetComponent<SpriteRenderer>();

        // Calculate grey shade
        Color greyTone = Color.white;
        // The shade drops by 0.05 per level, from 0.8 in W9L1 to 0.4 in W9L9; any other scene
        // keeps white.
        switch(SceneManager.GetActiveScene().name)
        {
            case "W9L1": { greyTone = new Color(0.8f, 0.8f, 0.8f, 1f); break; }
            case "W9L2": { greyTone = new Color(0.75f, 0.75f, 0.75f, 1f); break; }
            case "W9L3": { greyTone = new Color(0.7f, 0.7f, 0.7f, 1f); break; }
            case "W9L4": { greyTone = new Color(0.65f, 0.65f, 0.65f, 1f); break; }
            case "W9L5": { greyTone = new Color(0.6f, 0.6f, 0.6f, 1f); break; }
            case "W9L6": { greyTone = new Color(0.55f, 0.55f, 0.55f, 1f); break; }
            case "W9L7": { greyTone = new Color(0.5f, 0.5f, 0.5f, 1f); break; }
            case "W9L8": { greyTone = new Color(0.45f, 0.45f, 0.45f, 1f); break; }
            case "W9L9": { greyTone = new Color(0.4f, 0.4f, 0.4f, 1f); break; }
        }


        doorSprite.color = greyTone;
        doorTop.color = greyTone;
    }

    public void OnTriggerEnter2D(Collider2D t)
    {
        if (t.gameObject.name != "Liquid 0")
            return;

        ExitLevel();
    }

    /// <summary>
    /// Expects names shaped like "W3L7", with one world digit at index 1 and the level from index 3
    /// on, so "W9L10" gives (9, 10); int.Parse throws on any other shape.
    /// </summary>
    private (int world, int level) ParseLevelName(string name)
    {
        int world = int.Parse(name.Substring(1,1));   // second character
        int level = int.Parse(name.Substring(3));     // fourth onward
        return (world, level);
    }

    private string GetNextLevelName(int world, int room)
    {
        // Room 10 rolls over to level 1 of the next world: (3, 10) gives "W4L1", while (3, 4)
        // gives "W3L5".
        return $"W{world + room / 10}L{(room % 10) + 1}";
    }

    public void ExitLevel()
    {
        StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().ResumeButton(false, false));
        
        // Get the name of the active/current scene
        string sceneName = SceneManager.GetActiveScene().name;
        var (world, room) = ParseLevelName(sceneName);

        bool firstRoom = world == 1 && room == 1;
        bool endCredits = world == 9 && room == 10;

        // Achievements
        if(firstRoom)
            AchievementManager.StartNewRun();
        // Room 10 closes a world, so it unlocks that world's completion achievement; a world
        // outside 1 to 9 matches no case.
        if(room == 10)
        {
            switch(world)
            {
                case 1: { AchievementManager.UnlockAchievement(57291, "ACHIEVEMENT_ID_COMPLETE_WORLD_1", "COMPLETE_WORLD_1"); break; }
                case 2: { AchievementManager.UnlockAchievement(57292, "ACHIEVEMENT_ID_COMPLETE_WORLD_2", "COMPLETE_WORLD_2"); break; }
                case 3: { AchievementManager.UnlockAchievement(57293, "ACHIEVEMENT_ID_COMPLETE_WORLD_3", "COMPLETE_WORLD_3"); break; }
                case 4: { AchievementManager.UnlockAchievement(57294, "ACHIEVEMENT_ID_COMPLETE_WORLD_4", "COMPLETE_WORLD_4"); break; }
                case 5: { AchievementManager.UnlockAchievement(57295, "ACHIEVEMENT_ID_COMPLETE_WORLD_5", "COMPLETE_WORLD_5"); break; }
                case 6: { AchievementManager.UnlockAchievement(57296, "ACHIEVEMENT_ID_COMPLETE_WORLD_6", "COMPLETE_WORLD_6"); break; }
                case 7: { AchievementManager.UnlockAchievement(57297, "ACHIEVEMENT_ID_COMPLETE_WORLD_7", "COMPLETE_WORLD_7"); break; }
                case 8: { AchievementManager.UnlockAchievement(57298, "ACHIEVEMENT_ID_COMPLETE_WORLD_8", "COMPLETE_WORLD_8"); break; }
                case 9: { AchievementManager.UnlockAchievement(57299, "ACHIEVEMENT_ID_COMPLETE_WORLD_9", "COMPLETE_WORLD_9"); break; }
            }
        }

        // Only the room after which the credits load gets a black loading image; all other exits
        // use white.
        GameObject.Find("Loading Image").GetComponent<Image>().color = world == 9 && room == 10 ? Color.black : Color.white;  // Set fade to black for credits  
        GameObject.Find("Loading Image").transform.localScale = Vector3.one;
        
        // Rooms are numbered across worlds in tens, so W3L4 gives 24 and W9L10 gives 90.
        int globalRoom = ((world - 1) * 10) + room;       // calculate global room

        // This only ever raises the saved value, so replaying an earlier room neither lowers it
        // nor triggers a save.
        if (saveProgress.levelUnlock < globalRoom)      // If current global room is higher than previously recorded high score, update it
        {
            saveProgress.levelUnlock = globalRoom;
            SaveDataWriter.SaveProgress();
        }

        // delete all checkpoint grabbing
        PlayerPrefs.DeleteKey("CheckPointGet");
        
        // Load the credits if final level
        if (endCredits)
        {
            // Returning here skips the scene load below; the coroutine waits 3 s before loading
            // "Credits".
            StartCoroutine(LoadCredits());
            return;
        }

        SceneManager.LoadScene(GetNextLevelName(world, room));
    }

    public IEnumerator LoadCredits()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("Credits");
    }
}
