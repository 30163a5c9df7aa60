/*
 * Starts the lead-in to the final level when a Player-tagged object touches this one. It stops
 * player input through UniversalControls on "Canvas", halts the nine "Liquid" bodies and pushes
 * this object away with one impulse.
 */
using UnityEngine;

public class PreFinalLevel : MonoBehaviour {
	public void OnCollisionEnter2D(Collision2D c) {
		if (c.gameObject.tag == "Player") {
			PreFinalLevelShit();
		}
	}

	/// <summary>
	/// Every object is found by exact name; if one of them is missing from the scene,
	/// GameObject.Find returns null and the next call throws, stopping the steps after it.
	/// </summary>
	public void PreFinalLevelShit() {
		GameObject.Find("Canvas").GetComponent<UniversalControls>().ForceInputEnd();
		GameObject.Find("Canvas").GetComponent<UniversalControls>().controlAllowed = false;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().ForceInputEnd();
		// Only velocity is zeroed, so gravity and other forces can still move these bodies
		// afterwards.
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 1").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 2").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 3").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 4").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 5").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 6").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 7").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		GameObject.Find("Liquid 8").GetComponent<Rigidbody2D>().linearVelocity = Vector2.zero;
		// An impulse changes velocity at once by force divided by mass: with a mass of 1, the
		// object gains 5 units per second rightward and 3 upward.
		gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(5f, 3f), ForceMode2D.Impulse);
	}
}
