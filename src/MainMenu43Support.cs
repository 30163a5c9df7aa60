using UnityEngine;

public class MainMenu43Support : MonoBehaviour
{
    public Transform t;
    public bool mode43;
    // Start is called before the first frame update
    public void Start()
    {
        t = gameObject.GetComponent<Transform>();
        mode43 = PlayerPrefs.HasKey("43Support")? PlayerPrefs.GetInt("43Support") == 1 : false;
    }

    // Update is called once per frame
    public void Update()
    {
        // Applied every frame: z is -13 when 43Support is 1, otherwise -10. Any other stored value
        // counts as off.
        t.position = mode43?  new Vector3(t.position.x, t.position.y, -13) : new Vector3(t.position.x, t.position.y, -10);
    }
}
