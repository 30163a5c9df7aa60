/*
 * Makes a platform fade out and lose its collider after a non-static, non-companion body lands on
 * it, then fade back in and turn solid again. OnCollisionEnter2D sets the disappearing flag and
 * starts ReAppear, which clears it after waitTime seconds. FixedUpdate reads the flag on each
 * physics step and moves the sprite alpha toward 0 or 1 by fadeSpeed. The collider follows the
 * alpha: it turns off once alpha reaches 0 and comes back only at 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisappearingFloor : MonoBehaviour
{
    /// <summary>
    /// Alpha change per physics step. Starting from 1, the alpha is about -0.02 after 34 steps,
    /// because nothing here clamps it at zero.
    /// </summary>
    public static float fadeSpeed = 0.03f;
    public static float waitTime = 6f;
    public bool disappearing = false;
    public bool latestCollisionIsPlayer = false;
    public GameObject canvas;

    public void Start()
    {
        canvas = GameObject.Find("Canvas");
    }

    public void FixedUpdate()
    {
        if (disappearing)
        {
            if (gameObject.GetComponent<SpriteRenderer>().color.a > 0f)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, gameObject.GetComponent<SpriteRenderer>().color.a - fadeSpeed);
            }

            if (gameObject.GetComponent<SpriteRenderer>().color.a <= 0f)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = false;
                // While the floor stays invisible and the last body to hit it was the player, a
                // new DisableJump coroutine starts on each physics step.
                if (latestCollisionIsPlayer)
                {
                    StartCoroutine(canvas.GetComponent<UniversalControls>().DisableJump());
                }
            }
        }
        else
        {
            if (gameObject.GetComponent<SpriteRenderer>().color.a < 1f)
            {
                gameObject.GetComponent<SpriteRenderer>().color = new Color(gameObject.GetComponent<SpriteRenderer>().color.r, gameObject.GetComponent<SpriteRenderer>().color.g, gameObject.GetComponent<SpriteRenderer>().color.b, gameObject.GetComponent<SpriteRenderer>().color.a + fadeSpeed);
            }

            // Rising from about -0.02 in steps of 0.03, alpha reaches 1 after 34 steps, so the
            // collider returns only after the full fade-in.
            if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1f)
            {
                gameObject.GetComponent<BoxCollider2D>().enabled = true;
            }
        }
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (!c.gameObject.isStatic)
        {
            if (!c.gameObject.CompareTag("Companion"))
            {
                // Only a fully opaque floor starts a new cycle, so hits during a fade-out or
                // fade-in never restart the timer.
                if (gameObject.GetComponent<SpriteRenderer>().color.a >= 1f)
                {
                    disappearing = true;
                    StartCoroutine(ReAppear());
                }
            }
            // Updated for every non-static body, companions included, so a later companion hit
            // sets it back to false.
            latestCollisionIsPlayer = c.gameObject.CompareTag("Player");
        }
    }

    public virtual IEnumerator ReAppear()
    {
        yield return new WaitForSeconds(waitTime);
        disappearing = false;
    }
}
