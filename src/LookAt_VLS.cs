using UnityEngine;

[RequireComponent(typeof(Light2D))]
public class LookAt_VLS : MonoBehaviour {
	
	public Transform target;
	public float smoothLookSpeed = 5;
	Vector3 tPos = Vector3.zero;
	
	Light2D lightRef;
	
	// Use this for initialization
	void Start () {
		lightRef = gameObject.GetComponent<Light2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp clamps its factor to 1, so a long frame snaps tPos onto the target.
		tPos = Vector3.Lerp (tPos, target.position, Time.deltaTime * smoothLookSpeed);
		// The light aims at the eased point, not at the target itself.
		lightRef.LookAt (tPos);
	}
}
