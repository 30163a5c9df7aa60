/*
 * Slides an enemy along its local x until it passes movingLimitLocal, then sinks it into the
 * ground, returns it to its start point and raises it again. Start fixes the start position at the
 * lower height. Update or FixedUpdate, chosen by useFixedUpdate, does the sliding, and StartAgain
 * runs the sink, reset and rise sequence. The moving flag both stops the slide and keeps
 * StartAgain from being started again while it runs. Outside scenes LP1L1 to LP1L10, a collision
 * with anything except a Companion while fully raised also restarts the sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FloorEnemy : MonoBehaviour
{
    public Transform t;
    public bool down = false;
    public bool moving = true;
    public Vector3 startPosition;

    public float speed = 0.001f;
    public static float loopAmount = 500f;
    public static float movingLimitLocal = -0.14f;
    public static float upperLimitLocal = 0.2f;
    public static float lowerLimitLocal;
    public static float ySpeed = 0.005f;

    public bool runMoveLoop = true;
    public bool useFixedUpdate = false;

    public void Start()
    {
        t = gameObject.GetComponent<Transform>();
        t.localPosition = new Vector3(t.localPosition.x, lowerLimitLocal, t.localPosition.z);
        // startPosition is captured after y is set to lowerLimitLocal, so StartAgain puts the
        // enemy back at this x at ground height before it rises.
        startPosition = t.localPosition;
        moving = true;

        // In the ten LP1 scenes the enemy moves at twice the default speed.
        if (SceneManager.GetActiveScene().name == "LP1L1" || SceneManager.GetActiveScene().name == "LP1L2" || SceneManager.GetActiveScene().name == "LP1L3" || SceneManager.GetActiveScene().name == "LP1L4" || SceneManager.GetActiveScene().name == "LP1L5" || SceneManager.GetActiveScene().name == "LP1L6" || SceneManager.GetActiveScene().name == "LP1L7" || SceneManager.GetActiveScene().name == "LP1L8" || SceneManager.GetActiveScene().name == "LP1L9" || SceneManager.GetActiveScene().name == "LP1L10")
            speed = 0.002f;
    }
    public void Update()
    {
        if (!useFixedUpdate && moving)
        {
            if (t.localPosition.x > movingLimitLocal)
                t.localPosition = new Vector3(t.localPosition.x - speed * 65f * Time.deltaTime, t.localPosition.y, t.localPosition.z);
            else
                StartCoroutine(StartAgain());
        }
    }

    public void FixedUpdate()
    {
        if (useFixedUpdate && moving)
        {
            if (t.localPosition.x > movingLimitLocal)
                t.localPosition = new Vector3(t.localPosition.x - speed, t.localPosition.y, t.localPosition.z);
            else
                StartCoroutine(StartAgain());
        }
    }
    
    public void OnCollisionEnter2D(Collision2D c)
    {
        if (SceneManager.GetActiveScene().name != "LP1L1" && SceneManager.GetActiveScene().name != "LP1L2" && SceneManager.GetActiveScene().name != "LP1L3" && SceneManager.GetActiveScene().name != "LP1L4" && SceneManager.GetActiveScene().name != "LP1L5" && SceneManager.GetActiveScene().name != "LP1L6" && SceneManager.GetActiveScene().name != "LP1L7" && SceneManager.GetActiveScene().name != "LP1L8" && SceneManager.GetActiveScene().name != "LP1L9" && SceneManager.GetActiveScene().name != "LP1L10")
        {
            // The exact equality with upperLimitLocal holds only after StartAgain's final snap, so
            // collisions while the enemy is sinking or rising are ignored.
            if (!c.gameObject.CompareTag("Companion") && t.localPosition.y == upperLimitLocal)
                StartCoroutine(StartAgain());
        }
    }

    public IEnumerator StartAgain()
    {
        moving = false; // This will stop the movement

        for (int i = 0; i < loopAmount; i++) // This loop is used to move the enemy under the ground
        {
            // Once the lower limit is reached, the remaining iterations skip both the step and the
            // wait, so the loop finishes at once. Going from 0.2 down to a lower limit of 0 at
            // 0.005 per step takes 40 steps.
            if (t.localPosition.y > lowerLimitLocal)
            {
                t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y - ySpeed, t.localPosition.z);
                yield return new WaitForSeconds(0.01f);
            }
        }

        yield return new WaitForSeconds(2f); // Waits to prepare the player for the enemy new location

        t.localPosition = startPosition; // This will move the enemy to the start location

        for (int i = 0; i < loopAmount; i++) // This loop is used to move the enemy outside of the ground
        {
            if (t.localPosition.y < upperLimitLocal)
            {
                t.localPosition = new Vector3(t.localPosition.x, t.localPosition.y + ySpeed, t.localPosition.z);
                yield return new WaitForSeconds(0.01f);
            }
        }

        t.localPosition = new Vector3(t.localPosition.x, upperLimitLocal, t.localPosition.z); // This will make sure that the enemy will stop exactly at its desired location
        moving = true; // This will make the enemy start moving again
    }
}
