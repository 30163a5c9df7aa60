/*
 * Moves the object along a looping list of points, switching target every waitTime seconds.
 * SetTrack and SetNewTrack call each other without end to keep the cycle going.
 */
using UnityEngine;
using System.Collections;

public class TrackScript : MonoBehaviour {

	public Transform t;
    public Vector3 lerpStartPosition;
    public bool disableX, disableY;
    public int currentlyRunning;
    public float lerpSpeed = 5f;
    public int waitTime = 3;
    public Vector3[] points;

	public void Start () {
		//Store a reference to the Transform component, allowing us to move it
		gameObject.isStatic = false;
		t = gameObject.GetComponent<Transform>();
		currentlyRunning = 0;
		lerpStartPosition = t.position;
		SetTrack();
	}

	public void FixedUpdate (){
		if (!disableX){
            // Mathf.Lerp clamps its factor to 0..1, so the default lerpSpeed of 5 puts the axis on
            // the target in one step. Values below 1 close that fraction of the gap each step.
            t.position = new Vector3(Mathf.Lerp(t.position.x, points[currentlyRunning].x, lerpSpeed),
		                      t.position.y, t.position.z);
		}
		if (!disableY){
            t.position = new Vector3(t.position.x, Mathf.Lerp(t.position.y, points[currentlyRunning].y, lerpSpeed),
                              t.position.z);
        }

        
    }

    public void SetTrack(){
        // With three points the target goes 1, 2, 0, 1; because Start calls this, the first target
        // is index 1. With one point it stays at 0.
        if (points.Length > (currentlyRunning + 1)){
            currentlyRunning += 1;
        }else if (points.Length <= (currentlyRunning + 1)){
            currentlyRunning = 0;
        }
        lerpStartPosition = t.localPosition;
        StartCoroutine(SetNewTrack());
    }

    public virtual IEnumerator SetNewTrack(){
        yield return new WaitForSeconds(waitTime);
        SetTrack();
    }
}
