/*
 * Ends the first level pack when the object named "Real Companion" touches this one. The collision
 * records the companion unlock value 30 and starts End, which removes the pack's audio object,
 * waits a second, saves, unlocks an achievement and loads "LP1 Credits".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LP1End : MonoBehaviour {
	public void OnCollisionEnter2D(Collision2D c) {
		if (c.gameObject.name == "Real Companion") {
			GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlockCompanion = 30;
			StartCoroutine(End());
		}
	}

	public IEnumerator End() {
		Destroy(GameObject.Find("Level Pack 1 Audio"));
		yield return new WaitForSeconds(1f);
		// Written again just before the save, so the value stored is 30.
		GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlockCompanion = 30;
		SaveDataWriter.SaveProgress();
		AchievementManager.UnlockAchievement(0, "ACHIEVEMENT_ID_PLACEHOLDER_LP1_3", "COMPLETE_LP1_3");
		SceneManager.LoadScene("LP1 Credits");
	}
}
