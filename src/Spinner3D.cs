/*
 * Rotates the object by speedX, speedY and speedZ degrees about each axis every physics step.
 */
using UnityEngine;

public class Spinner3D : MonoBehaviour {

    public float speedX;
    public float speedY;
    public float speedZ;

    public void FixedUpdate(){
        GetComponent<Transform>().Rotate(new Vector3(speedX, speedY, speedZ));
    }
}
