/*
 * Plays the attached AudioSource on each 2D collision, or only on collisions with Player-tagged
 * objects.
 */
using UnityEngine;

public class AudioOnCollision : MonoBehaviour {
	public bool collisionNeedsToBePlayer;

	public virtual void OnCollisionEnter2D(Collision2D c) {
		if (collisionNeedsToBePlayer) {
			if (c.gameObject.tag == "Player") {
				gameObject.GetComponent<AudioSource>().Play();
			}
		} else {
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
