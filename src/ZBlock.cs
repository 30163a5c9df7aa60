/*
 * A block that, after startUpTime, cycles forever between retracted and solid. Retracting turns
 * its collider off, sends the sprite behind (order -4), stops particles and shrinks it. After
 * stillTime it grows back, then restores sorting order 2 and the collider. Each Loop ends by
 * starting a new Loop through LoopAgain, and goingBack chooses which phase runs. FixedUpdate moves
 * the color 2% per step toward fadeToColor while retracting and toward defaultColor otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ZBlock : MonoBehaviour {
	public bool goingBack = true;
	public static float stillTime = 3f, fadeSpeed = 0.02f, fadeWaitTime = 0.05f, shrinkSpeed = 0.1f;
	public Color defaultColor, fadeToColor;

	public float startUpTime;

	// Use this for initialization
	void Start () {
		StartCoroutine (StartLoop ());
	}
	
	void FixedUpdate () {
		GetComponent<SpriteRenderer>().color = (goingBack ? Color.Lerp (GetComponent<SpriteRenderer>().color, fadeToColor, fadeSpeed) : Color.Lerp (GetComponent<SpriteRenderer>().color, defaultColor, fadeSpeed));
	}

	IEnumerator StartLoop () {
		// Each block waits its own startUpTime before its first cycle.
		yield return new WaitForSeconds (startUpTime);
		StartCoroutine (Loop ());
	}

	IEnumerator Loop () {
		if (goingBack) {
			// With the collider off, no collision reaches the Z Block checks in
			// PlayerCollisionControl or PlayerBomb.
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<SpriteRenderer> ().sortingOrder = -4;
			GetComponent<ParticleSystem>().enableEmission = false;

			for (int i = 0; i < 50; i++) {
				// Fifty steps of 0.1, 0.05 s apart, remove 5 units of x and y scale over about 2.5
				// s. The grow branch adds the same 5 back, so the scale returns to its start.
				GetComponent<Transform> ().localScale = new Vector3 (GetComponent<Transform> ().localScale.x - shrinkSpeed, GetComponent<Transform> ().localScale.y - shrinkSpeed, GetComponent<Transform> ().localScale.z);
				yield return new WaitForSeconds (fadeWaitTime);
			}

			yield return new WaitForSeconds (stillTime);
			// Flipping after the wait selects the other branch for the next Loop and switches the
			// color fade target.
			goingBack = false;

			LoopAgain ();
		} else {
			GetComponent<ParticleSystem>().enableEmission = true;

			for (int i = 0; i < 50; i++) {
				GetComponent<Transform> ().localScale = new Vector3 (GetComponent<Transform> ().localScale.x + shrinkSpeed, GetComponent<Transform> ().localScale.y + shrinkSpeed, GetComponent<Transform> ().localScale.z);
				yield return new WaitForSeconds (fadeWaitTime);
			}

			GetComponent<SpriteRenderer>().sortingOrder = 2;
			GetComponent<BoxCollider2D>().enabled = true;

			yield return new WaitForSeconds (stillTime);
			goingBack = true;

			LoopAgain ();
		}
	}

	public void LoopAgain () {
		StartCoroutine (Loop ());
	}
}
