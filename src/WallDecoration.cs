/*
 * Gives the object a random z rotation of 0 to 79 whole degrees, then removes this component.
 */
using UnityEngine;

public class WallDecoration : MonoBehaviour {

	public void Start () {
        GetComponent<Transform>().Rotate(0, 0, Random.Range(0, 80));
        Destroy(this);
    }
}
