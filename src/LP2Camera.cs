using UnityEngine;

public class LP2Camera : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		// Stored as 0 to 100, so 75 becomes 0.75; an unset key reads 0 and mutes.
		AudioListener.volume = (PlayerPrefs.GetInt("MainVolumeSetting")/100f);
	}
}
