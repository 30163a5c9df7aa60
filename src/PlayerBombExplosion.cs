/*
 * A spreading blast that grows by growthSpeed per fixed step on every axis until its x scale
 * reaches 3. It then fades, turns off its collider and particle emission, and destroys itself one
 * second later. While its collider is on, it destroys any object named "Exploding Wall" that it
 * touches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBombExplosion : MonoBehaviour {

	public static float growthSpeed = 0.1f, fadeSpeed = 0.01f;
	public bool fading;

	void FixedUpdate () {
		if (GetComponent<Transform> ().localScale.x < 3f) {
			GetComponent<Transform>().localScale = new Vector3 (GetComponent<Transform>().localScale.x + growthSpeed, GetComponent<Transform>().localScale.y + growthSpeed, GetComponent<Transform>().localScale.z + growthSpeed);
		} else {
			// This branch runs on every fixed step after growth stops, so EndExplosion is started
			// again each step. The first one to finish its one-second wait destroys the object.
			StartCoroutine (EndExplosion ());
		}

		if (fading) {
			// Red, green and blue are all set from alpha, so the sprite darkens as alpha drops by
			// 0.01 per step.
			gameObject.GetComponentInChildren<SpriteRenderer>().color = new Color (gameObject.GetComponentInChildren<SpriteRenderer>().color.a, gameObject.GetComponentInChildren<SpriteRenderer>().color.a, gameObject.GetComponentInChildren<SpriteRenderer>().color.a, (gameObject.GetComponentInChildren<SpriteRenderer>().color.a - fadeSpeed));
		}
	}

	void OnCollisionEnter2D (Collision2D c) {
		if (c.gameObject.name == "Exploding Wall") {
			Destroy (c.gameObject);
		}
	}

	public IEnumerator EndExplosion () {
		fading = true;
		gameObject.GetComponent<CircleCollider2D>().enabled = false;
		gameObject.GetComponent<ParticleSystem>().emissionRate = 0f;

		yield return new WaitForSeconds(1f);
		Destroy (gameObject);
    }
}
