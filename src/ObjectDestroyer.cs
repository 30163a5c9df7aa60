using UnityEngine;

public class ObjectDestroyer : MonoBehaviour
{
    //VARIABLES
    public bool dynamicOnly;

    //WHEN HIT A COLLIDER
    public void OnCollisionEnter2D(Collision2D c)
    {
        // Tests this object's own tag, not the other one's, so a Player-tagged destroyer removes
        // nothing.
        if (gameObject.tag != "Player")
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
