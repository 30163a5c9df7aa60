/*
 * A physics companion that is either absorbed into "Liquid 0" or moves freely. While
 * movementAllowed is false, a touch from the Player parents it to Liquid 0, freezes it, turns its
 * collider off and shrinks it away. Once movementAllowed is true, the next fixed step releases it
 * above Liquid 0, turns the collider back on and scales it back to 1. While free it steers, plays
 * its sound, tints the camera grey and counts down a timer that reloads the scene when it runs
 * out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class Companion : MonoBehaviour {
	public float timeLeft = 100f, timeLeftFloored = 100f; // timeLeftFloored: timeLeft without the decimals.
	public string timeLeftText = "100";
	/// <summary>
	/// This class never assigns movementAllowed, goLeft or goRight; setting them from outside is
	/// what drives release and steering. animateIn and animateOut are always set as an opposite
	/// pair.
	/// </summary>
	public bool move = true, movementAllowed, goLeft, goRight, lerpLocation, animateIn, animateOut;
	/// <summary>
	/// These are static, so every companion shares one speed and one pair of lerp factors.
	/// </summary>
	public static float speed = 15f, lerpSpeed = 0.15f, scaleSpeed = 0.1f;

	public Transform t;
	public Rigidbody2D r;
	public GameObject liquid0, mainCamera;
	public AudioSource a;


	void Start () {
		t = gameObject.GetComponent<Transform>();
		r = gameObject.GetComponent<Rigidbody2D>();
		liquid0 = GameObject.Find ("Liquid 0");
		mainCamera = GameObject.Find ("Main Camera");
		a = gameObject.GetComponent<AudioSource> ();
	}

	void FixedUpdate () {
		if (movementAllowed) {
			if (goLeft) {
				r.AddForce (new Vector2 (-speed, 0f), ForceMode2D.Force);
			} else if (goRight) {
				r.AddForce (new Vector2 (speed, 0f), ForceMode2D.Force);
			}
		}

		// move
		if (movementAllowed) {
			// A parent means the companion was absorbed. The first step with movement allowed
			// undoes everything that OnCollisionEnter2D set.
			if (t.parent != null) {
				// freeing self from parent, resetting and moving
				t.parent = null;

				animateIn = false;
				animateOut = true;

				r.constraints = RigidbodyConstraints2D.None;
				// Placed at Liquid 0's position, then 1 unit higher, before the upward impulse.
				t.position = liquid0.GetComponent<Transform> ().position;
				t.position = new Vector3 (t.position.x, t.position.y + 1, t.position.z);

				r.AddForce (new Vector2 (0f, 1f), ForceMode2D.Impulse);

				gameObject.GetComponent<BoxCollider2D> ().enabled = true;
			}

			if (mainCamera.GetComponent<Grayscale> ()) {
				mainCamera.GetComponent<Grayscale> ().enabled = true;
			}
		} else {
			if (mainCamera.GetComponent<Grayscale> ()) {
				mainCamera.GetComponent<Grayscale> ().enabled = false;
			}
		}

		// animation in and out
		if (animateIn) {
			// Lerp with factor 0.1 covers a fraction of the distance, so scale falls 1 → 0.9 →
			// 0.81 and only nears 0. Because of that, this check stays true for as long as it is
			// absorbed.
			if (t.localScale.x > 0) {
				t.localPosition = new Vector3 (Mathf.Lerp (t.localPosition.x, 0f, lerpSpeed), Mathf.Lerp (t.localPosition.y, 0f, lerpSpeed), t.localPosition.z);
				t.localScale = new Vector3 (Mathf.Lerp (t.localScale.x, 0f, scaleSpeed), Mathf.Lerp (t.localScale.y, 0f, scaleSpeed), Mathf.Lerp (t.localScale.z, 0f, scaleSpeed));
			}
		} else if (animateOut) {
			// Growth mirrors this: scale goes 0.9 → 0.91 → 0.919, approaching 1 without reaching
			// it.
			if (t.localScale.x < 1f) {
				t.localScale = new Vector3 (Mathf.Lerp (t.localScale.x, 1f, scaleSpeed), Mathf.Lerp (t.localScale.y, 1f, scaleSpeed), Mathf.Lerp (t.localScale.z, 1f, scaleSpeed));
			}
		}

		// timer
		if (SceneManager.GetActiveScene().name != "W4L1" && gameObject.GetComponent<BoxCollider2D>().enabled) {
			// The collider is on only in the free state, so the timer runs only then, and never in
			// "W4L1". At 0.03 per fixed step, 100 drops below 0 after about 3334 steps.
			timeLeft = timeLeft - 0.03f;
			// Rounds to the nearest whole number, so 99.97 displays as "100".
			timeLeftFloored = Mathf.Round(timeLeft);
			timeLeftText = timeLeftFloored.ToString();
			GameObject.Find ("Companion Time").GetComponent<Text>().text = timeLeftText;
		}

		// playing sound
		if (t.parent == null) {
			// The sound plays whenever the companion is free and stops while it is absorbed.
			if (a) {
				if (!a.isPlaying) {
					a.Play ();
				}
			}
		} else {
			if (a) {
				if (a.isPlaying) {
					a.Stop ();
				}
			}
		}

		// reload the level if it runs out of seconds
		if (timeLeft < 0f) {
			SceneManager.LoadScene (SceneManager.GetActiveScene().name);
		}
	}

	/// <summary>
	/// Absorption happens only while movement is not allowed, only on a Player-tagged touch, and
	/// only if it is not already parented.
	/// </summary>
	void OnCollisionEnter2D (Collision2D c) {
		if (!movementAllowed) {
			if (c.gameObject.CompareTag ("Player")) {
				if (t.parent == null) {
					t.parent = liquid0.GetComponent<Transform> ();
					// The position is now local to Liquid 0, so this shifts it 1 unit below the
					// player's centre. animateIn then pulls it toward 0.
					t.localPosition = new Vector3 (t.localPosition.x, t.localPosition.y - 1f, t.localPosition.z);
					animateIn = true;
					animateOut = false;
					r.constraints = RigidbodyConstraints2D.FreezeAll;
					gameObject.GetComponent<BoxCollider2D> ().enabled = false;
				}
			}
		}
	}
}
