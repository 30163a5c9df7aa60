using UnityEngine;

public class ObjectDestroyer : MonoBehaviour
{
    //VARIABLES
    public bool dynamicOnly;

    //WHEN HIT A COLLIDER
    public void OnCollisionEnter2D(Collision2D c)
    {
        // The player is never removed.
        if (c.gameObject.tag != "Player")
        {
            if (dynamicOnly)
            {
                if (c.gameObject.isStatic == false)
                    Destroy(c.gameObject);
            }
            else
                Destroy(c.gameObject);
        }
    }
}
