/*
 * Destroys its own object on Awake; the button handler does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShowGameCenterAchievementsButton : MonoBehaviour {

    void Awake () {
        Destroy(gameObject);
    }

	// button
	public void ShowAchievements () {
		
    }
}
