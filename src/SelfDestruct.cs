/*
 * Destroys its own GameObject waitTime seconds after Start, two seconds by default.
 */
using UnityEngine;
using System.Collections;

public class SelfDestruct : MonoBehaviour {

    public float waitTime = 2f;

	// Use this for initialization
	public void Start () {
        StartCoroutine(SelfDestructWithDelay());
	}

    public IEnumerator SelfDestructWithDelay()
    {
        yield return new WaitForSeconds(waitTime);
        Destroy(this.gameObject);
    }
}
