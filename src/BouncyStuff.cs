/*
 * Renames its object and, while oneCollisionOnly is set, turns its AreaEffector2D off whenever a
 * Companion-tagged collider stays inside its trigger and back on when one leaves.
 */
using UnityEngine;

public class BouncyStuff : MonoBehaviour {
	public bool oneCollisionOnly = true;

	public void Start() {
		gameObject.name = "Bouncy Stuff";
	}

	public void OnTriggerStay2D(Collider2D t) {
		if (oneCollisionOnly) {
			if (t.gameObject.CompareTag("Companion")) {
				gameObject.GetComponent<AreaEffector2D>().enabled = false;
			}
		}
	}

	public virtual void OnTriggerExit2D(Collider2D t) {
		if (oneCollisionOnly) {
			if (t.gameObject.CompareTag("Companion")) {
				gameObject.GetComponent<AreaEffector2D>().enabled = true;
			}
		}
	}
}
