/*
 * Deletes its own game object as soon as it starts.
 */
using UnityEngine;

public class BackgroundParticles : MonoBehaviour {
	public void Start() {
		Destroy(gameObject);
	}
}
