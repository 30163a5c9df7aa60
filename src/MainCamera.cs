/*
 * Applies stored player settings when the camera starts. It sets the listener volume and removes
 * optional effects whose setting reads 0, then gives W9 scenes their own background colour. In
 * W9L10 the component stays, and in every other scene it removes itself.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;

public class MainCamera : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		// MainVolumeSetting is stored as 0–100, so 75 gives 0.75. An unset key reads 0, which
		// gives silence.
		AudioListener.volume = (PlayerPrefs.GetInt("MainVolumeSetting")/100f);
		
		// A value of 0 turns metaballs off. The main camera then renders every layer (mask −1)
		// over a solid colour, and the metaball camera is removed.
		if (PlayerPrefs.GetInt("UseMetaballs") == 0) {
			gameObject.GetComponent<Camera>().cullingMask = -1;
			gameObject.GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
			Destroy(GameObject.Find("Metaball Camera"));
		}
		//fog dif
		if (PlayerPrefs.GetInt("FogSetting") == 0) {
			if (GameObject.Find("Fog 1")) {
				Destroy(GameObject.Find("Fog 1"));
				Destroy(GameObject.Find("Fog 2"));
			}
		}
		//bloom dif
		if (PlayerPrefs.GetInt("BloomSetting") == 0) {
			Destroy(gameObject.GetComponent<BloomOptimized>());
		}
		// W9L1 to W9L9 get dark grey (0.15), and W9L10 gets black.
		if (SceneManager.GetActiveScene().name == "W9L1" || SceneManager.GetActiveScene().name == "W9L2" || SceneManager.GetActiveScene().name == "W9L3" || SceneManager.GetActiveScene().name == "W9L4" || SceneManager.GetActiveScene().name == "W9L5" || SceneManager.GetActiveScene().name == "W9L6" || SceneManager.GetActiveScene().name == "W9L7" || SceneManager.GetActiveScene().name == "W9L8" || SceneManager.GetActiveScene().name == "W9L9") {
			gameObject.GetComponent<Camera>().backgroundColor = new Color(0.15f, 0.15f, 0.15f, 1f);
			Destroy(this);
			return;
		}
		if (SceneManager.GetActiveScene().name == "W9L10") {
			gameObject.GetComponent<Camera>().backgroundColor = new Color(0f, 0f, 0f, 1f);
			return;
		}
		Destroy(this);
	}
}
