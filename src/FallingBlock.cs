/*
 * Drives a block that falls under physics, stops on contact, climbs back up and falls again. Each
 * collision toggles falling. The first collision freezes the body in place, and FixedUpdate then
 * lifts it each physics step until the next collision unfreezes its y axis so it drops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FallingBlock : MonoBehaviour
{
    public static float speed = 0.2f;
    public bool falling = true;
    public bool shaking = false;
    public static float cooldownTime = 3f;
    public bool fallAllowed = true;

    public static float shakeAmount = 0.15f;
    public static float shakeWaitTime = 0.05f;

    public Rigidbody2D rb;
    public Transform tr;

    

    public void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        tr = gameObject.GetComponent<Transform>();
    }

    public void FixedUpdate()
    {
        // The climb is a direct transform write of speed (0.2) units per physics step rather than
        // a physics force.
        if (!falling)
            tr.position = new Vector3(tr.position.x, tr.position.y + speed, tr.position.z);
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        // Any collision toggles the state, whatever the other object is.
        if (falling)
        {
            falling = false;
            rb.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
        }
        else
        {
            falling = true;
            rb.constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;   
        }
    }
}
