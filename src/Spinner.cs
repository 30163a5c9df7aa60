using UnityEngine;

public class Spinner : MonoBehaviour {

	//Spins an object

	//Value that is used to customize speed
	public float speed = 8f;
	//Internal transform
	public Transform t;

    public bool envi;

	// Use this for initialization
	public void Start () {
        t = gameObject.GetComponent<Transform>();
        // Turns degrees per frame at 60 fps into degrees per second: the default 8 becomes 480.
        speed = speed * 60;
	}

    //Script is called every frame
	public void Update () {
            // envi moves the rotation to FixedUpdate. There Time.deltaTime returns the fixed step,
            // so the rate stays the same either way.
            if (!envi)
            {
                //Times speed by Time. This means this function is not frame-bound, meaning that its speed will not change between PCs with different frame rates.
                t.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
            }
    }

    public void FixedUpdate(){
            if (envi){
                //Times speed by Time. This means this function is not frame-bound, meaning that its speed will not change between PCs with different frame rates.
                t.Rotate(new Vector3(0, 0, speed * Time.deltaTime));
            }
    }
}
