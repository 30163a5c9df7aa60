using UnityEngine;

public class RandomAimRotate_VLS : MonoBehaviour {
	int position = 0;
	Vector3 tPos = Vector3.zero;
	Light2D l;
	
	// Use this for initialization
	void Start () {
		l = gameObject.GetComponent<Light2D> ();
		InvokeRepeating ("ChangePosition", 0f, 1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// The aim point glides at 25 units per second.
		tPos  = Vector3.MoveTowards (tPos, new Vector3 (0, position, 0), Time.deltaTime*25);
		l.LookAt (tPos);
	}
	
	void ChangePosition () {
		// The integer maximum is exclusive, so this yields even heights from -8 to 8.
		position = Random.Range (-4, 5) * 2;
	}
}
