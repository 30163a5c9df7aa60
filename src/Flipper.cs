/*
 * Swings a flipper briefly and knocks away bodies that hit it from one chosen side. A qualifying
 * collision applies an impulse and starts FlipCooldown. FlipCooldown sets flip for 0.1 s so
 * FixedUpdate rotates the object, then blocks new flips for another second. Once flip is off,
 * FixedUpdate turns the object back to the rotation captured in Start. The player is pushed
 * through the nine "Liquid" rigidbodies together, not through the body that hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Flipper : MonoBehaviour
{
    /// <summary>
    /// Degrees turned per physics step while flipping; inverted picks the sign.
    /// </summary>
    public static float rotateSpeed = 2f;
    /// <summary>
    /// Read as 0 to 3, meaning up, right, down and left; any other value leaves the force at zero.
    /// </summary>
    public float forceDirection;
    public bool flip = false;
    public bool flipAllowed = true;
    public bool inverted = false;
    public Quaternion defaultRotation;
    public Quaternion rotateToRotation;
    private Rigidbody2D[] catPartRigidbodies;

    public void Start()
    {
        // Cached once, so all nine objects from "Liquid 0" to "Liquid 8" must exist with
        // rigidbodies when Start runs.
        catPartRigidbodies = new Rigidbody2D[] { GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 1").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 2").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 3").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 4").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 5").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 6").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 7").GetComponent<Rigidbody2D>(), GameObject.Find("Liquid 8").GetComponent<Rigidbody2D>() };
        defaultRotation = transform.rotation;
    }

    public void FixedUpdate()
    {
        if(flip)
        {
            transform.Rotate(0, 0, inverted ? rotateSpeed : -rotateSpeed);
        }
        else
        {
            if(transform.rotation != defaultRotation)
            {
                // Returns at 1 degree per step, half the swing speed.
                transform.rotation = Quaternion.RotateTowards(transform.rotation, defaultRotation, 1f);
                // Snaps once within a degree so the inequality above stops holding and the return
                // ends.
                if(Quaternion.Angle(transform.rotation, defaultRotation) < 1f)
                    transform.rotation = defaultRotation;
            }
        }
    } 

    public void OnCollisionEnter2D(Collision2D c)
    {
        if(!c.gameObject.CompareTag("Companion") && !c.gameObject.isStatic)
        {
            if(flipAllowed)
            {
                if(!c.gameObject.CompareTag("Player"))
                {
                    Vector2 force = Vector2.zero;
                    // The body must be more than 0.1 units past the flipper's centre on the
                    // pushing side. For direction 0, a body at y 2.2 above a flipper at y 2.0 gets
                    // (0, 40), and one at y 2.05 gets nothing.
                    switch(forceDirection)
                    {
                        case 0:
                            if(c.gameObject.transform.position.y > transform.position.y + 0.1f)
                                force = new Vector2(0, 40);
                            break;
                        case 1:
                            if(c.gameObject.transform.position.x > transform.position.x + 0.1f)
                                force = new Vector2(40, 0);
                            break;
                        case 2:
                            if(c.gameObject.transform.position.y < transform.position.y - 0.1f)
                                force = new Vector2(0, -40);
                            break;
                        case 3:
                            if(c.gameObject.transform.position.x < transform.position.x - 0.1f)
                                force = new Vector2(-40, 0);
                            break;
                    }
                    c.gameObject.GetComponent<Rigidbody2D>().AddForce(force, ForceMode2D.Impulse);
                }
                else
                {
                    // The player gets 5 per part instead of 40, so across the nine parts the total
                    // impulse is 45.
                    Vector2 force = Vector2.zero;
                    switch(forceDirection)
                    {
                        case 0:
                            if(c.gameObject.transform.position.y > transform.position.y + 0.1f)
                                force = new Vector2(0, 5);
                            break;
                        case 1:
                            if(c.gameObject.transform.position.x > transform.position.x + 0.1f)
                                force = new Vector2(5, 0);
                            break;
                        case 2:
                            if(c.gameObject.transform.position.y < transform.position.y - 0.1f)
                                force = new Vector2(0, -5);
                            break;
                        case 3:
                            if(c.gameObject.transform.position.x < transform.position.x - 0.1f)
                                force = new Vector2(-5, 0);
                            break;
                    }

                    foreach(Rigidbody2D catPart in catPartRigidbodies)
                    {
                        catPart.AddForce(force, ForceMode2D.Impulse);
                    }
                }

                if(flipAllowed)
                    StartCoroutine(FlipCooldown());
            }
        }
    }

    /// <summary>
    /// The swing lasts 0.1 s, and new flips wait 1.1 s in total from the hit; collisions during
    /// that time apply no force.
    /// </summary>
    public IEnumerator FlipCooldown()
    {
        flip = true;
        flipAllowed = false;
        yield return new WaitForSeconds(0.1f);
        flip = false;
        yield return new WaitForSeconds(1f);
        flipAllowed = true;
    }
}
