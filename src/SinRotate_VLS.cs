using UnityEngine;

public class SinRotate_VLS : MonoBehaviour {
	public Vector3 axis = new Vector3(0,0,1);
	public float magnitude = 5f;
	public float speed = 5f;
	
	// Update is called once per frame
	void Update () {
		// Sets absolute angles every frame, swinging between plus and minus magnitude degrees.
		transform.eulerAngles = axis * Mathf.Sin (Time.time*speed) * magnitude;
	}
}
