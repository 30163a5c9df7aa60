using UnityEngine;
using UnityEngine.SceneManagement;

public class DestroyOnMobile : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// On phones and tablets this object is removed at startup.
		if (Application.isMobilePlatform)
			Destroy (gameObject);
	}
}
