/*
 * Oscillates the object along axis about its start position by up to magnitude, with angular
 * frequency speed.
 */
using UnityEngine;

public class SinMove_VLS : MonoBehaviour {
	public Vector3 axis = new Vector3(0,0,1);
	public float magnitude = 5f;
	public float speed = 5f;
	Vector3 origPos = Vector3.zero;

	void Start () {
		origPos = transform.position;
	}

	void Update () {
		transform.position = origPos + axis * Mathf.Sin (Time.time*speed) * magnitude;
	}
}
