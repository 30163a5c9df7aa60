using UnityEngine;

public class PlayerEndBeam : MonoBehaviour {

	
	public Transform t;
	// Use this for initialization
	public void Start () {
		t = gameObject.GetComponent<Transform> ();
	}

	public void Update () {
		Move ();
	}

	// Called once per frame
	public void Move () {
		// This is a fixed 0.01 per frame, not scaled by time: 60 fps gives 0.6 units a second.
		t.position = new Vector3(t.position.x, t.position.y + 0.01f, t.position.z);
	}
}
