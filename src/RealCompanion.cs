/*
 * Drives a 2D physics companion. Each physics step turns the goLeft and goRight flags into
 * horizontal forces. Contact events track ground contacts, jump walls and slow-down zones, and
 * triggers handle fire deaths and checkpoints. Speed eases toward a slowed or default target. Jump
 * and Boost pair an impulse with a brief bloom flash on the LP1 main camera. Checkpoint and time
 * changes go through the RealCompanionTimer found at start.
 */
using UnityStandardAssets.ImageEffects;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RealCompanion : MonoBehaviour {
	public Transform t;
	public Rigidbody2D r;
	public SpriteRenderer s;

	public Vector3 startPoint, spawnPoint;
	public RealCompanionTimer timerScript;
	public BloomOptimized bloomScript;

	/// <summary>
	/// When movementAllowed is false, FixedUpdate pins the body's X position. Leaving a Jumpable
	/// Wall or jumping clears it, and touching anything that is not a jump wall sets it again.
	/// </summary>
	public bool movementAllowed = true, goLeft, goRight, slowDown, collisionWithJumpWall;
	public float speed = 100f;
	/// <summary>
	/// Counts current contacts. Jump resets it to 0, so later exits can push it negative until
	/// FixedUpdate clamps it back.
	/// </summary>
	public int collisionAmount;

	public static float defaultSpeed = 90f, speedLerpSpeed = 0.1f, slowedDownSpeed = 20f;
	/// <summary>
	/// Static, so defaultSortingOrder holds the sorting order of whichever instance ran Start last.
	/// </summary>
	public static int jumpPower = 50, boostPower = 20, defaultSortingOrder;

	public int zeta;

	public bool isMobile;

	public bool move = true;

	public void Start() {
		isMobile = Application.isMobilePlatform;
		// Scenes LP1L11 to LP1L20 start zeta at 10, which matches neither zeta branch at the end
		// of FixedUpdate.
		if (SceneManager.GetActiveScene().name == "LP1L11" || SceneManager.GetActiveScene().name == "LP1L12" || SceneManager.GetActiveScene().name == "LP1L13" || SceneManager.GetActiveScene().name == "LP1L14" || SceneManager.GetActiveScene().name == "LP1L15" || SceneManager.GetActiveScene().name == "LP1L16" || SceneManager.GetActiveScene().name == "LP1L17" || SceneManager.GetActiveScene().name == "LP1L18" || SceneManager.GetActiveScene().name == "LP1L19" || SceneManager.GetActiveScene().name == "LP1L20") {
			zeta = 10;
		}
		t = gameObject.GetComponent<Transform>();
		r = gameObject.GetComponent<Rigidbody2D>();
		s = gameObject.GetComponent<SpriteRenderer>();

		startPoint = t.position;
		spawnPoint = t.position;

		defaultSortingOrder = s.sortingOrder;

		bloomScript = GameObject.Find("Main Camera LP1").GetComponent<BloomOptimized>();
		bloomScript.intensity = 0.27f;

		collisionAmount = 0;

		// The timer is optional here, but ExtraTime and DecreaseTime need it set.
		if (GameObject.Find("Real Companion Timer")) {
			timerScript = GameObject.Find("Real Companion Timer").GetComponent<RealCompanionTimer>();
		}
	}

	public void FixedUpdate() {
		if (collisionAmount < 0) {
			collisionAmount = 0;
		}

		if (movementAllowed == true) { // movement
			if (goLeft == true) {
				r.AddForce(new Vector2(-speed, 0f), ForceMode2D.Force);
			}
			if (goRight == true) {
				r.AddForce(new Vector2(speed, 0f), ForceMode2D.Force);
			}

			r.constraints = RigidbodyConstraints2D.None;
		}
		else {
			r.constraints = RigidbodyConstraints2D.FreezePositionX;
		}

		// While slowed, speed moves 10% of the way toward 20 and is rounded, e.g. 90 becomes 83,
		// then 77. Anything between 20 and 25 snaps straight to 20.
		if (slowDown == true) {
			if (speed != slowedDownSpeed) {
				if (speed < (slowedDownSpeed + 5 ) && speed > slowedDownSpeed) {
					speed = slowedDownSpeed;
				}
				else {
					speed = (Mathf.Round(Mathf.Lerp(speed, slowedDownSpeed, speedLerpSpeed)));
				}
			}
		}
		else if (speed != defaultSpeed) {
			// Above 95 (the field starts at 100), speed snaps to 90 first. Otherwise it eases 10%
			// per step back toward 90 without rounding.
			if (speed > 95) {
				speed = defaultSpeed;
			}
			speed = Mathf.Lerp(speed, defaultSpeed, speedLerpSpeed);
		}

		// While zeta stays 0 or 1, a new fade coroutine starts on every physics step.
		if (zeta == 0) {
			StartCoroutine(ZetaUp());
		}

		if (zeta == 1) {
			StartCoroutine(ZetaDown());
		}
	}

	public void OnCollisionEnter2D(Collision2D c) {
		collisionAmount += 1;
		if (c.gameObject.name == "Jumpable Wall" || c.gameObject.name == "Ignore Jump") {
			collisionWithJumpWall = true;
		}
		else {
			movementAllowed = true;
		}

		if (c.gameObject.CompareTag("Slow Down") == true) {
			slowDown = true;
		}
	}

	public void OnCollisionExit2D(Collision2D c) {
		collisionAmount -= 1;
		if (c.gameObject.name == "Jumpable Wall") {
			movementAllowed = false;
			collisionWithJumpWall = false;
		}
		else if (c.gameObject.name == "Ignore Jump") {
			collisionWithJumpWall = false;
		}

		if (c.gameObject.CompareTag("Slow Down") == true) {
			slowDown = false;
		}
	}

	public void OnTriggerEnter2D(Collider2D c) {
		if (c.gameObject.CompareTag("Fire")) {
			Die();
		}
		// Comparing positions means re-entering the current checkpoint grants no more time.
		if (c.gameObject.name == "Real Companion Checkpoint" && spawnPoint != c.gameObject.GetComponent<Transform>().position) {
			spawnPoint = c.gameObject.GetComponent<Transform>().position;
			ExtraTime(15);
		}
	}

	public IEnumerator Jump() {
		// Only works while touching something or a jump wall. Clearing movementAllowed freezes X
		// until the next contact with something that is not a wall.
		if (collisionAmount > 0 || collisionWithJumpWall == true) {
			movementAllowed = false;
			collisionAmount = 0;

			r.AddForce(new Vector2(0f, jumpPower), ForceMode2D.Impulse);

			// The flash decays 0.02 per step, each step at least 0.01 s: 0.5, 0.48 … 0.28, then
			// 0.26 ends the loop after 12 steps, and the value is pinned back to 0.27.
			bloomScript.intensity = 0.5f;
			while (bloomScript.intensity > 0.27f) {
				if (bloomScript.intensity > 0.27f) {
					bloomScript.intensity -= 0.02f;
				}
				yield return new WaitForSeconds(0.01f);
			}
			bloomScript.intensity = 0.27f;
		}
	}

	public IEnumerator Boost() {
		if (goLeft == true) {
			r.AddForce(new Vector2(-boostPower, 0f), ForceMode2D.Impulse);
		}
		else if (goRight == true) {
			r.AddForce(new Vector2(boostPower, 0f), ForceMode2D.Impulse);
		}

		// Without a direction flag there is neither an impulse nor a flash.
		if (goLeft == true || goRight == true) {
			bloomScript.intensity = 0.5f;
			while (bloomScript.intensity > 0.27f) {
				if (bloomScript.intensity > 0.27f) {
					bloomScript.intensity -= 0.02f;
				}
				yield return new WaitForSeconds(0.01f);
			}
			bloomScript.intensity = 0.27f;
		}
	}

	public IEnumerator ZetaDown() {
		if (movementAllowed == true) {
			movementAllowed = false;
			r.isKinematic = true;
			r.simulated = false;
			gameObject.GetComponent<BoxCollider2D>().enabled = false;
			gameObject.GetComponentInChildren<ParticleSystem>().Pause();
		}

		// Fades alpha by 0.04 per step down to about 0.4, and stops early if ZetaUp re-enables
		// movement.
		while (movementAllowed == false && s.color.a > 0.4f) {
			s.color = new Color(s.color.r, s.color.g, s.color.b, s.color.a - 0.04f);
			yield return new WaitForSeconds(0.01f);
		}
	}

	public IEnumerator ZetaUp() {
		movementAllowed = true;
		r.isKinematic = false;
		r.simulated = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
		gameObject.GetComponentInChildren<ParticleSystem>().Play();

		while (s.color.a < 1f) {
			s.color = new Color(s.color.r, s.color.g, s.color.b, s.color.a + 0.04f);
			yield return new WaitForSeconds(0.01f);
		}
	}

	/// <summary>
	/// Runs the timer's AddCheckpointTime on this component, so the coroutine belongs to this
	/// object rather than to the timer.
	/// </summary>
	public void ExtraTime(int t) {
		StartCoroutine(timerScript.AddCheckpointTime());
	}

	public IEnumerator DecreaseTime(int t) {
		timerScript.timerActive = false;

		// t/t is 1 for any positive t, so t = 5 removes 5 seconds one at a time, 0.1 s apart, with
		// the regular countdown paused. With t = 0 the loop does not run.
		for (int i = 0; i < t; i++) {
			timerScript.time -= (t / t);
			timerScript.UpdateTime();
			yield return new WaitForSeconds(0.1f);
		}

		timerScript.timerActive = true;
	}

	public IEnumerator Teleport() {
		// Lifts the body 4 units and freezes all its motion for 0.1 s before releasing it.
		t.position = new Vector3(t.position.x, t.position.y + 4, t.position.z);
		r.constraints = RigidbodyConstraints2D.FreezeAll;

		yield return new WaitForSeconds(0.1f);
		r.constraints = RigidbodyConstraints2D.None;
	}

	public void Die() {
		// Shows the loading image at full scale and full opacity, and sets fadeAway on it.
		GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = Vector3.one;
		GameObject.Find("Loading Image").GetComponent<LoadingImage>().fadeAway = true;
		GameObject.Find("Loading Image").GetComponent<Image>().color = new Color(GameObject.Find("Loading Image").GetComponent<Image>().color.r, GameObject.Find("Loading Image").GetComponent<Image>().color.g, GameObject.Find("Loading Image").GetComponent<Image>().color.b, 1);

		s.sortingOrder = 10;

		// Freezing the body and zeroing its velocity before moving it to spawnPoint drops any
		// momentum carried into the death.
		r.constraints = RigidbodyConstraints2D.FreezeAll;
		r.linearVelocity = Vector3.zero;

		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		t.position = spawnPoint;

		slowDown = false;
		speed = defaultSpeed;

		s.sortingOrder = defaultSortingOrder;

		r.constraints = RigidbodyConstraints2D.None;
		gameObject.GetComponent<BoxCollider2D>().enabled = true;

		collisionAmount = 0;

		// If no checkpoint has moved spawnPoint, the whole scene reloads instead of respawning.
		if (spawnPoint == startPoint) {
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
