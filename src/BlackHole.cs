/*
 * Pulls nine named liquid objects toward this object's position while a Player-tagged collider is
 * inside its trigger. Start looks the liquids up by name and leaves the circle collider set as a
 * trigger. The two trigger callbacks flip inRadius. FixedUpdate reads that flag each physics step
 * and moves every liquid a fixed fraction of its remaining distance. The flag is the only state
 * passed between the callbacks and the movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BlackHole : MonoBehaviour
{
    /// <summary>
    /// Filled in Start from scene objects named "Liquid 0" through "Liquid 8", so any values
    /// assigned in the Inspector are replaced.
    /// </summary>
    public GameObject liquid0, liquid1, liquid2, liquid3, liquid4, liquid5, liquid6, liquid7, liquid8;
    /// <summary>
    /// True only between a Player-tagged collider entering and leaving the trigger; FixedUpdate
    /// pulls only while it is set.
    /// </summary>
    public bool inRadius = false;
    /// <summary>
    /// Static, so one value is shared by every BlackHole. It is the Lerp fraction applied per
    /// physics step, not a speed in units per second.
    /// </summary>
    public static float pullSpeed = 0.1f;

    void Start()
    {
        // GameObject.Find matches the exact name and returns null when no active object has it, so
        // renaming a liquid in the scene leaves that field null.
        liquid0 = GameObject.Find("Liquid 0");
        liquid1 = GameObject.Find("Liquid 1");
        liquid2 = GameObject.Find("Liquid 2");
        liquid3 = GameObject.Find("Liquid 3");
        liquid4 = GameObject.Find("Liquid 4");
        liquid5 = GameObject.Find("Liquid 5");
        liquid6 = GameObject.Find("Liquid 6");
        liquid7 = GameObject.Find("Liquid 7");
        liquid8 = GameObject.Find("Liquid 8");

        // Writing false and then true leaves the collider as a trigger whatever the Inspector had,
        // which OnTriggerEnter2D and OnTriggerExit2D need in order to be called.
        gameObject.GetComponent<CircleCollider2D>().isTrigger = false;
        gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
    }

    public void OnTriggerEnter2D(Collider2D t)
    {
        // Only the Player tag counts; other objects entering the radius do not start the pull.
        if (t.gameObject.CompareTag("Player"))
            inRadius = true;
    }

    public void OnTriggerExit2D(Collider2D t)
    {
        // Leaving resets the flag, so the liquids stay wherever the last pull step left them.
        if (t.gameObject.CompareTag("Player"))
            inRadius = false;
    }

    public void FixedUpdate()
    {
        if (inRadius)
        {
            // Each liquid moves in two writes, x then y, each set to Lerp(current, hole,
            // pullSpeed) with z kept. With pullSpeed 0.1, a liquid at x 10 and a hole at x 0 goes
            // to 9, then 8.1, then 7.29. It closes 10% of the gap each step and nears the centre
            // without landing exactly on it. The axes are independent, so two writes give the same
            // result as one 2D Lerp.
            liquid0.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid0.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid0.GetComponent<Transform>().position.y, liquid0.GetComponent<Transform>().position.z);
            liquid0.GetComponent<Transform>().position = new Vector3(liquid0.GetComponent<Transform>().position.x, Mathf.Lerp(liquid0.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid0.GetComponent<Transform>().position.z);

            // The same two-axis pull is repeated for each remaining liquid, so changing the pull
            // means editing every pair.
            liquid1.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid1.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid1.GetComponent<Transform>().position.y, liquid1.GetComponent<Transform>().position.z);
            liquid1.GetComponent<Transform>().position = new Vector3(liquid1.GetComponent<Transform>().position.x, Mathf.Lerp(liquid1.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid1.GetComponent<Transform>().position.z);

            liquid2.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid2.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid2.GetComponent<Transform>().position.y, liquid2.GetComponent<Transform>().position.z);
            liquid2.GetComponent<Transform>().position = new Vector3(liquid2.GetComponent<Transform>().position.x, Mathf.Lerp(liquid2.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid2.GetComponent<Transform>().position.z);

            liquid3.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid3.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid3.GetComponent<Transform>().position.y, liquid3.GetComponent<Transform>().position.z);
            liquid3.GetComponent<Transform>().position = new Vector3(liquid3.GetComponent<Transform>().position.x, Mathf.Lerp(liquid3.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid3.GetComponent<Transform>().position.z);

            liquid4.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid4.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid4.GetComponent<Transform>().position.y, liquid4.GetComponent<Transform>().position.z);
            liquid4.GetComponent<Transform>().position = new Vector3(liquid4.GetComponent<Transform>().position.x, Mathf.Lerp(liquid4.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid4.GetComponent<Transform>().position.z);

            liquid5.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid5.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid5.GetComponent<Transform>().position.y, liquid5.GetComponent<Transform>().position.z);
            liquid5.GetComponent<Transform>().position = new Vector3(liquid5.GetComponent<Transform>().position.x, Mathf.Lerp(liquid5.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid5.GetComponent<Transform>().position.z);

            liquid6.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid6.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid6.GetComponent<Transform>().position.y, liquid6.GetComponent<Transform>().position.z);
            liquid6.GetComponent<Transform>().position = new Vector3(liquid6.GetComponent<Transform>().position.x, Mathf.Lerp(liquid6.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid6.GetComponent<Transform>().position.z);

            liquid7.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid7.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid7.GetComponent<Transform>().position.y, liquid7.GetComponent<Transform>().position.z);
            liquid7.GetComponent<Transform>().position = new Vector3(liquid7.GetComponent<Transform>().position.x, Mathf.Lerp(liquid7.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid7.GetComponent<Transform>().position.z);

            liquid8.GetComponent<Transform>().position = new Vector3(Mathf.Lerp(liquid8.GetComponent<Transform>().position.x, gameObject.GetComponent<Transform>().position.x, pullSpeed), liquid8.GetComponent<Transform>().position.y, liquid8.GetComponent<Transform>().position.z);
            liquid8.GetComponent<Transform>().position = new Vector3(liquid8.GetComponent<Transform>().position.x, Mathf.Lerp(liquid8.GetComponent<Transform>().position.y, gameObject.GetComponent<Transform>().position.y, pullSpeed), liquid8.GetComponent<Transform>().position.z);
        }
    }
}
