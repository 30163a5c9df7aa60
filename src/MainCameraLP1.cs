/*
 * On start, sets listener volume from MainVolumeSetting and removes the vignette, bloom or
 * sun-shaft effect whose companion setting reads 0, including unset keys. It then removes itself.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class MainCameraLP1 : MonoBehaviour {
	// Use this for initialization
	public void Start () {
		AudioListener.volume = (PlayerPrefs.GetInt("MainVolumeSetting")/100f);
		
		//vignette dif
		if (PlayerPrefs.GetInt("CompanionVignetteSetting") == 0) {
			Destroy(gameObject.GetComponent<VignetteAndChromaticAberration>());
		}
		//bloom dif
		if (PlayerPrefs.GetInt("CompanionBloomSetting") == 0) {
			Destroy(gameObject.GetComponent<BloomOptimized>());
		}
		//sun shaft dif
		if (PlayerPrefs.GetInt("CompanionSunShaftSetting") == 0) {
			Destroy(gameObject.GetComponent<SunShafts>());
		}
		
		Destroy(this);
	}
}
