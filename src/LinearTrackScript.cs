/*
 * Moves the object back and forth along x between the entries of points, switching to the next
 * target every waitTime seconds. SetTrack and SetNewTrack call each other to keep that cycle
 * going. Meanwhile FixedUpdate steps x toward the current target by at most moveSpeed each physics
 * step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LinearTrackScript : MonoBehaviour
{
    //VARIABLES
    public Transform t;
    public int currentlyRunning;
    public float moveSpeed = 0.05f, waitTime = 3;
    public Vector3[] points;

    //TO DETERMINE AND MAKE PHYSICS POSITIONS
    public virtual void Start()
    {
        gameObject.isStatic = false;
        t = gameObject.GetComponent<Transform>();
        currentlyRunning = 0;
        SetTrack();
    }

    //TO MOVE
    public void FixedUpdate()
    {
        if (!Mathf.Approximately(t.position.x, points[currentlyRunning].x))
        {
            Vector3 newPos = t.position;
            newPos.x = Mathf.MoveTowards(t.position.x, points[currentlyRunning].x, moveSpeed);
            t.position = newPos;
        }
    }

    //METHODS
    public void SetTrack()
    {
        // The index wraps around. With three points it goes 1, 2, 0, 1, so after Start the first
        // target is points[1]; with one point it stays at 0.
        if (points.Length > currentlyRunning + 1)
            currentlyRunning++;
        else
            currentlyRunning = 0;
        StartCoroutine(SetNewTrack());
    }

    //SETS A NEW TRACK
    public IEnumerator SetNewTrack()
    {
        yield return new WaitForSeconds(waitTime);
        SetTrack();
    }
}
