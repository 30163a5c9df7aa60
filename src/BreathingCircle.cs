/*
 * Makes a circle grow from nothing to a local scale of 0.375 and shrink back, over and over,
 * changing x and y by speed units per second. Start zeroes the scale. For a positive startDelay,
 * Start also holds the loop off until a coroutine re-enables it. Update then alternates direction
 * through the scaleDown flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BreathingCircle : MonoBehaviour
{
    public Transform t;
    public static float speed = 0.35f;
    public float startDelay;

    public static float waitTime = 0.0125f;
    public static float loopAmount = 80f;

    public bool loopAllowed = true;
    public bool scaleDown = false;

    void Start()
    {
        t = gameObject.GetComponent<Transform>();
        // Starting from zero keeps x and y equal, since every step adds or subtracts the same
        // amount from both.
        t.localScale = Vector3.zero;

        if (startDelay > 0f)
        {
            loopAllowed = false;
            StartCoroutine(WaitForStartDelay());
        }
    }

    public IEnumerator WaitForStartDelay()
    {
        yield return new WaitForSeconds(startDelay);
        loopAllowed = true;
    }

    void Update()
    {
        if (loopAllowed)
        {
            if (scaleDown)
            {
                if (t.localScale.x > 0f)
                {
                    t.localScale = new Vector3(t.localScale.x - speed * Time.deltaTime, t.localScale.y - speed * Time.deltaTime, t.localScale.z);
                    // An overshoot below zero is clamped back to zero before the direction flips,
                    // so growth restarts from exactly zero.
                    if (t.localScale.x < 0f)
                    {
                        t.localScale = Vector3.zero;
                        scaleDown = false;
                        return;
                    }
                }
                else
                {
                    scaleDown = false;
                    return;
                }
            }
            else
            {
                // At speed 0.35, growing from 0 to 0.375 takes about 1.07 seconds, and shrinking
                // back takes about as long.
                if (t.localScale.x < 0.375f)
                    t.localScale = new Vector3(t.localScale.x + speed * Time.deltaTime, t.localScale.y + speed * Time.deltaTime, t.localScale.z);
                else
                    scaleDown = true;
            }
        }
    }
}
