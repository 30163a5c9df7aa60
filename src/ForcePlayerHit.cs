/*
 * While a "Player" object existed at start and is vulnerable, any collision with a Player-tagged
 * object deals it one hit.
 */
using UnityEngine;

public class ForcePlayerHit : MonoBehaviour {

    public bool playerIsHere = true;

    // Use this for initialization
    void Start()
    {
        // The implicit object-to-bool conversion is false when Find returns nothing.
        playerIsHere = GameObject.Find("Player");
    }
    

    void OnCollisionEnter2D (Collision2D c) {
		// forces the player to get hit
				if (playerIsHere)
                {
                    if (GameObject.Find("Player").GetComponent<PlayerHealth>().vulnerable)
                    {
                        if (c.gameObject.CompareTag("Player"))
                        {
                            GameObject.Find("Player").GetComponent<PlayerHealth>().GetHit(1);
                        }
                    }
                }
    }
}
