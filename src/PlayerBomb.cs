/*
 * A timed bomb that flashes red and plays its sound five times, with each flash and pause shorter
 * than the last. It then spawns the explosion prefab and destroys itself. Touching any of the
 * listed hazard tags makes it explode at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerBomb : MonoBehaviour {

	public float waitTime = 0.5f;
	public static float startWaitTime = 0.5f, waitTimeLowerer = 0.16f;

    public SpriteRenderer sprite;
    public GameObject explosion;
    /// <summary>
    /// Static, so each new bomb's Start overwrites the color shared by all bombs.
    /// </summary>
    public static Color defaultColor;


    // Use this for initialization
    void Start () {
		// Reset from the static value, because Bomb keeps lowering the per-instance copy.
		waitTime = startWaitTime;

        sprite = gameObject.GetComponentInChildren<SpriteRenderer>();
        defaultColor = sprite.color;

		StartCoroutine (Bomb ());
	}

	IEnumerator Bomb () {
		for (float i = 0f; i < 5f; i++) {
			sprite.color = Color.red;
			GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds (waitTime);
			sprite.color = defaultColor;
			// Each half-cycle takes 0.16 off: red 0.5 s, normal 0.34, red 0.34, normal 0.18, red
			// 0.18, normal 0.02, and so on.
			waitTime = waitTime - waitTimeLowerer;
			yield return new WaitForSeconds (waitTime);
		} Explode ();
	}

    public void Explode() {
		Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
	
	}

    void OnCollisionEnter2D(Collision2D c)
    {
		if (c.gameObject.CompareTag("Explosion") || c.gameObject.CompareTag("Lava") || c.gameObject.CompareTag("Falling Block") || c.gameObject.CompareTag("Z Block") || c.gameObject.CompareTag("Firewall") || c.gameObject.CompareTag("Enemy") || c.gameObject.CompareTag("Player Bomb Explosion"))
        {
            Explode();
        }
    }
}
