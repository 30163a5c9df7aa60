/*
 * Plays its own sound when the Player enters the trigger, without restarting a sound that is
 * already playing.
 */
using UnityEngine;

public class SpeedBooster : MonoBehaviour {

	public void OnTriggerEnter2D (Collider2D t) {
	    if (t.gameObject.CompareTag("Player")){
            if (!GetComponent<AudioSource>().isPlaying){
                GetComponent<AudioSource>().Play();
            }
        }
	}
}
