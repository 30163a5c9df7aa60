/*
 * Reports an achievement each time "Liquid 0" enters this trigger.
 */
using UnityEngine;

public class iWasAlwaysThere : MonoBehaviour {

	public void OnTriggerEnter2D (Collider2D t) {
		if (t.gameObject.name == "Liquid 0") {
			AchievementManager.UnlockAchievement(57351, "<ACHIEVEMENT_ID_ALWAYS_THERE>", "ALWAYS_THERE");
		}
	}
}
