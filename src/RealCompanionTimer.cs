/*
 * Counts down a per-level time limit once a second on a UI Text, plays an audio tick on every
 * change and reloads the scene at zero. RealCompanion pauses it through timerActive while
 * AddCheckpointTime or DecreaseTime change the time.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class RealCompanionTimer : MonoBehaviour {
	/// <summary>
	/// time stays 100 for scenes the switch does not list. timeDecrease is subtracted on each tick.
	/// </summary>
	public int time = 100, timeDecrease = 1;
	public bool timerActive = true;
	public AudioSource a;
	public Text timerScreen;

	public void Start() {
		a = gameObject.GetComponent<AudioSource>();
		timerScreen = GameObject.Find("Real Companion Timer").GetComponent<Text>();

		InvokeRepeating("Timer", 0f, 1f);

		switch (SceneManager.GetActiveScene().name) {
			case ("LP1L1"):
				time = 30;
				break;
			case ("LP1L2"):
				time = 30;
				break;
			case ("LP1L3"):
				time = 35;
				break;
			case ("LP1L4"):
				time = 20;
				break;
			case ("LP1L5"):
				time = 10;
				break;
			case ("LP1L6"):
				time = 20;
				break;
			case ("LP1L7"):
				time = 20;
				break;
			case ("LP1L8"):
				time = 30;
				break;
			case ("LP1L9"):
				time = 10;
				break;
			case ("LP1L10"):
				time = 20;
				break;
			case ("LP1L11"):
				time = 30;
				break;
			case ("LP1L12"):
				time = 15;
				break;
			case ("LP1L13"):
				time = 25;
				break;
			case ("LP1L14"):
				time = 40;
				break;
			case ("LP1L15"):
				time = 20;
				break;
			case ("LP1L16"):
				time = 25;
				break;
			case ("LP1L17"):
				time = 20;
				break;
			case ("LP1L18"):
				time = 15;
				break;
			case ("LP1L19"):
				time = 20;
				break;
			case ("LP1L20"):
				time = 35;
				break;
			case ("LP1L21"):
				time = 35;
				break;
			case ("LP1L22"):
				time = 30;
				break;
			case ("LP1L23"):
				time = 30;
				break;
			case ("LP1L24"):
				time = 30;
				break;
			case ("LP1L25"):
				time = 40;
				break;
			case ("LP1L26"):
				time = 25;
				break;
			case ("LP1L27"):
				time = 35;
				break;
			case ("LP1L28"):
				time = 40;
				break;
			case ("LP1L29"):
				time = 40;
				break;
		}
		// The extra second covers the zero-delay tick from InvokeRepeating, so the first display
		// shows the listed limit, e.g. 31 ticks down to 30 for LP1L1.
		time += 1;
	}

	public void Timer() {
		// Skipped while paused, though InvokeRepeating keeps calling it every second.
		if (timerActive) {
			time -= timeDecrease;
			UpdateTime();
		}
	}

	public void UpdateTime() {
		timerScreen.text = time.ToString();
		// Stop then Play restarts the clip, so every change ticks even if the last sound is still
		// playing.
		a.Stop();
		a.Play();

		// Checked on every update, so any path that brings time to 0 or below reloads the level.
		if (time <= 0) {
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}

	public IEnumerator AddCheckpointTime() {
		timerActive = false;

		// Adds 10 seconds one at a time, 0.2 s apart, with the countdown paused for about 2 s.
		for (int i = 0; i < 10; i++ ) {
			time += 1;
			timerScreen.text = time.ToString();
			a.Stop();
			a.Play();
			yield return new WaitForSeconds(0.2f);
		}

		timerActive = true;
	}
}
