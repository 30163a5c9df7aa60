/*
 * Keeps level-unlock progress as JSON in savedata.sav under persistentDataPath and in the scene's
 * Save Progress component. Saving never lowers any of the three unlock values in the file. Start
 * loads the file into the component, creating the file from the component if it is absent, then
 * takes any higher PlayerPrefs values and saves. Awake must run first, since both static methods
 * use the path it sets.
 */
using System;
using System.IO;
using UnityEngine;

public class SaveDataWriter : MonoBehaviour {
	/// <summary>
	/// Static, so it holds the path once any instance's Awake has run. Before that it is null.
	/// </summary>
	private static string savePath;

	private void Awake() {
		savePath = Path.Combine(Application.persistentDataPath, "savedata.sav");
	}

	public void Start() {
		SaveProgress sp = GameObject.Find("Save Progress").GetComponent<SaveProgress>();

		// Loading first means the PlayerPrefs comparisons below run against the file's values.
		LoadProgress();

		// A missing PlayerPrefs key reads as 0.
		if (PlayerPrefs.GetInt("LevelUnlock") > sp.levelUnlock) {
			sp.levelUnlock = PlayerPrefs.GetInt("LevelUnlock");
			Debug.Log("Setting level unlock to " + PlayerPrefs.GetInt("LevelUnlock").ToString());
			SaveProgress();
		}

		if (PlayerPrefs.GetInt("LevelUnlockCompanion") > sp.levelUnlockCompanion) {
			sp.levelUnlockCompanion = PlayerPrefs.GetInt("LevelUnlockCompanion");
			Debug.Log("Setting companion level unlock to " + PlayerPrefs.GetInt("LevelUnlockCompanion").ToString());
			SaveProgress();
		}

		if (PlayerPrefs.GetInt("LevelUnlockReset") > sp.levelUnlockReset) {
			sp.levelUnlockReset = PlayerPrefs.GetInt("LevelUnlockReset");
			Debug.Log("Setting reset level unlock to " + PlayerPrefs.GetInt("LevelUnlockReset").ToString());
			SaveProgress();
		}

		Debug.Log("Save data progress checked.");
	}

	/// <summary>
	/// Mirrors the three unlock fields, so a JSON round trip copies just those values out of the
	/// component.
	/// </summary>
	private struct SP {
		public int levelUnlock, levelUnlockCompanion, levelUnlockReset;
	}

	public static void SaveProgress() {
		SP PROPOSED_PROGRESS = JsonUtility.FromJson<SP>(JsonUtility.ToJson(GameObject.Find("Save Progress").GetComponent<SaveProgress>()));
		Debug.Log("Proposed save progress is: " + JsonUtility.ToJson(PROPOSED_PROGRESS));

		// Expects the file to exist, as LoadProgress ensures during Start.
		SP LOCAL_PROGRESS = JsonUtility.FromJson<SP>(File.ReadAllText(savePath));
		Debug.Log("Local save progress is: " + JsonUtility.ToJson(LOCAL_PROGRESS));

		// Keeps the larger value per field, e.g. a proposed 5 against a local 7 keeps 7, while a
		// proposed 9 replaces it.
		if (PROPOSED_PROGRESS.levelUnlock > LOCAL_PROGRESS.levelUnlock) {
			LOCAL_PROGRESS.levelUnlock = PROPOSED_PROGRESS.levelUnlock;
		}

		if (PROPOSED_PROGRESS.levelUnlockCompanion > LOCAL_PROGRESS.levelUnlockCompanion) {
			LOCAL_PROGRESS.levelUnlockCompanion = PROPOSED_PROGRESS.levelUnlockCompanion;
		}

		if (PROPOSED_PROGRESS.levelUnlockReset > LOCAL_PROGRESS.levelUnlockReset) {
			LOCAL_PROGRESS.levelUnlockReset = PROPOSED_PROGRESS.levelUnlockReset;
		}

		Debug.Log("Saving progress: " + JsonUtility.ToJson(LOCAL_PROGRESS) + " to file.");

		File.WriteAllText(savePath, JsonUtility.ToJson(LOCAL_PROGRESS));
	}

	public static void LoadProgress() {
		if (!File.Exists(savePath)) {
			// On a first run, the file is seeded from the component's current values.
			File.WriteAllText(savePath, JsonUtility.ToJson(GameObject.Find("Save Progress").GetComponent<SaveProgress>()));
		}

		try {
			string SaveDataString = File.ReadAllText(savePath);
			Debug.Log("Attempting to set progress using this string: " + SaveDataString);
			JsonUtility.FromJsonOverwrite(SaveDataString, GameObject.Find("Save Progress").GetComponent<SaveProgress>());
		}
		catch (Exception e) {
			Debug.Log(string.Format("Save data load error: {0}", e));
		}
	}
}
