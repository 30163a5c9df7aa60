/*
 * Runs once when its object starts. It reads the unlock counters from the SaveProgress component
 * on the "Save Progress" object and reports each achievement whose threshold is met through
 * AchievementManager, then destroys its own object. The checks are separate ifs, not else-ifs, so
 * one run can report several achievements: with levelUnlock at 25, worlds 1 and 2 are reported and
 * world 3 (29) is not. Nothing here remembers earlier reports, so every run sends all met
 * thresholds again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AchievementCheckScript : MonoBehaviour {

	public void Start () {
        // Without the save object there is nothing to read, and the lookup below would fail on a
        // null object, so the object removes itself and returns first.
        if (!GameObject.Find("Save Progress"))
        {
            Destroy(gameObject);
			return;
        }

		SaveProgress saveProgress = GameObject.Find ("Save Progress").GetComponent<SaveProgress> ();

		// world 1
		if (saveProgress.levelUnlock >= 9) {
            // World thresholds step by ten on levelUnlock, from 9 for world 1 up to 89 for world
            // 9.
            AchievementManager.UnlockAchievement(57291, "<ACHIEVEMENT_ID_COMPLETE_WORLD_1>", "COMPLETE_WORLD_1");
		}

		// world 2
		if (saveProgress.levelUnlock >= 19) {
            AchievementManager.UnlockAchievement(57292, "<ACHIEVEMENT_ID_COMPLETE_WORLD_2>", "COMPLETE_WORLD_2");
		}

		// world 3
		if (saveProgress.levelUnlock >= 29) {
            AchievementManager.UnlockAchievement(57293, "<ACHIEVEMENT_ID_COMPLETE_WORLD_3>", "COMPLETE_WORLD_3");
		}

		// world 4
		if (saveProgress.levelUnlock >= 39) {
            AchievementManager.UnlockAchievement(57294, "<ACHIEVEMENT_ID_COMPLETE_WORLD_4>", "COMPLETE_WORLD_4");
		}

		// world 5
		if (saveProgress.levelUnlock >= 49) {
            AchievementManager.UnlockAchievement(57295, "<ACHIEVEMENT_ID_COMPLETE_WORLD_5>", "COMPLETE_WORLD_5");
		}

		// world 6
		if (saveProgress.levelUnlock >= 59) {
            AchievementManager.UnlockAchievement(57296, "<ACHIEVEMENT_ID_COMPLETE_WORLD_6>", "COMPLETE_WORLD_6");
		}

        // world 7
        if (saveProgress.levelUnlock >= 69) {
            AchievementManager.UnlockAchievement(57297, "<ACHIEVEMENT_ID_COMPLETE_WORLD_7>", "COMPLETE_WORLD_7");
        }

        // world 8
        if (saveProgress.levelUnlock >= 79) {
            AchievementManager.UnlockAchievement(57298, "<ACHIEVEMENT_ID_COMPLETE_WORLD_8>", "COMPLETE_WORLD_8");
        }

        // world 9
        if (saveProgress.levelUnlock >= 89) {
            AchievementManager.UnlockAchievement(57299, "<ACHIEVEMENT_ID_COMPLETE_WORLD_9>", "COMPLETE_WORLD_9");
        }

		// lp 1
		if (saveProgress.levelUnlockCompanion >= 10) {
            // Companion thresholds are 10, 20 and 30 on levelUnlockCompanion. The first argument 0
            // has no effect, since UnlockAchievement forwards only the mobile or desktop id.
            AchievementManager.UnlockAchievement(0, "<ACHIEVEMENT_ID_COMPLETE_LP1_1>", "COMPLETE_LP1_1");
		}

		// lp 2
		if (saveProgress.levelUnlockCompanion >= 20) {
            AchievementManager.UnlockAchievement(0, "<ACHIEVEMENT_ID_COMPLETE_LP1_2>", "COMPLETE_LP1_2");
		}

		// lp 3
		if (saveProgress.levelUnlockCompanion >= 30) {
            AchievementManager.UnlockAchievement(0, "<ACHIEVEMENT_ID_COMPLETE_LP1_3>", "COMPLETE_LP1_3");
		}

		// lp reset
		if (saveProgress.levelUnlockReset >= 10) {
            // This threshold reads a separate counter, levelUnlockReset, so it does not depend on
            // the two counters above.
            AchievementManager.UnlockAchievement(0, "<ACHIEVEMENT_ID_COMPLETE_LP2>", "COMPLETE_LP2");
		}

        // Destroying after the checks makes this a one-shot per created object.
        Destroy(gameObject);
    }
}
