/*
 * Rotates by Axis times speed degrees per second each physics step.
 */
using UnityEngine;

public class Rotate_VLS : MonoBehaviour {
	public float speed = 100f;
	public Vector3 Axis = new Vector3(0,0,1);

	void FixedUpdate () {
		transform.Rotate (Axis * Time.deltaTime * speed);
	}
}
