/*
 * Turns the object about its z axis by speed degrees every physics step.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {

    public float speed = -3f;
    public void FixedUpdate()
    {
        transform.Rotate(0, 0, speed);
    }
}
