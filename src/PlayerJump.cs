/*
 * Applies upward impulses to nine rigidbodies found by the names "Liquid 0" through "Liquid 8", so
 * that they move as one body. Start caches the bodies. Jump gives every body a 0.14 impulse,
 * limited by a 0.08 s cooldown. FixedUpdate adds a 0.01 impulse to every body on each physics step
 * while both climb flags are set. PlayerLiquidControl's EnableClimb and DisableClimb switch
 * climbAllowed, and the two forces are static, so every instance shares them.
 */
using UnityEngine;

public class PlayerJump : MonoBehaviour
{
    public bool climbing;
    public bool climbAllowed;
    public static float climbForce = 0.01f;
    public static float jumpForce = 0.14f;
    /// <summary>
    /// Time.time of the last accepted jump. It starts at 0, so the first jump is accepted once more
    /// than 0.08 s of play have passed.
    /// </summary>
    public float lastSecThatJumped;

    public Rigidbody2D l0RB;
    public Rigidbody2D l1RB;
    public Rigidbody2D l2RB;
    public Rigidbody2D l3RB;
    public Rigidbody2D l4RB;
    public Rigidbody2D l5RB;
    public Rigidbody2D l6RB;
    public Rigidbody2D l7RB;
    public Rigidbody2D l8RB;

    public void Start()
    {
        // Find returns null for a missing name, and GetComponent on that result would throw, so
        // all nine names must exist in the scene.
        l0RB = GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>();
        l1RB = GameObject.Find("Liquid 1").GetComponent<Rigidbody2D>();
        l2RB = GameObject.Find("Liquid 2").GetComponent<Rigidbody2D>();
        l3RB = GameObject.Find("Liquid 3").GetComponent<Rigidbody2D>();
        l4RB = GameObject.Find("Liquid 4").GetComponent<Rigidbody2D>();
        l5RB = GameObject.Find("Liquid 5").GetComponent<Rigidbody2D>();
        l6RB = GameObject.Find("Liquid 6").GetComponent<Rigidbody2D>();
        l7RB = GameObject.Find("Liquid 7").GetComponent<Rigidbody2D>();
        l8RB = GameObject.Find("Liquid 8").GetComponent<Rigidbody2D>();
    }

    public void FixedUpdate()
    {
        if (climbAllowed)
        {
            // Impulse mode is applied on every fixed step, so the lift adds up: 50 steps give each
            // body 0.5 units of impulse.
            if (climbing)
            {
                l0RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l1RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l2RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l3RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l4RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l5RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l6RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l7RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
                l8RB.AddForce(new Vector2(0, climbForce), ForceMode2D.Impulse);
            }
        }
    }

    public void Jump()
    {
        // The canvas coroutine starts on every call, even when the cooldown below rejects the
        // jump.
        StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableJump());

        // After a jump at 1.00 s, a call at 1.05 s fails (1.08 < 1.05 is false) and a call at 1.10
        // s passes.
        if (lastSecThatJumped + 0.08f < Time.time)
        {
            lastSecThatJumped = Time.time;

            // Only the instance on "Liquid 0" plays the sound, at a random pitch between 1 and
            // 1.2.
            if (this.gameObject.name == "Liquid 0")
            {
                GetComponent<AudioSource>().pitch = Random.Range(1f, 1.2f);

                GetComponent<AudioSource>().Play();
            }

            l0RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l1RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l2RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l3RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l4RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l5RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l6RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l7RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
            l8RB.AddForce(new Vector2(0, jumpForce), ForceMode2D.Impulse);
        }
    }
}
