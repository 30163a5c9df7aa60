/*
 * Breaks an object when it is hit hard enough or touched by certain hazard tags, except in the
 * listed scenes, where the component removes itself at start. Breaking turns the object's
 * colliders into triggers, freezes its body and moves it to layer 30. It also sets the flags that
 * FixedUpdate reads to fade and shrink the sprite on every physics step, and the object is
 * destroyed two seconds later. A hard hit from the player also clears climbing on nine player
 * objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjectBreak : MonoBehaviour
{
    //VARIABLES
    public static float fadeSpeed = 0.05f, shrinkSpeed = 0.2f;
    /// <summary>
    /// This is the minimum relative collision speed that breaks the object; Start lowers it to 10
    /// for objects named Small Box.
    /// </summary>
    public float breakForce = 14;
    public bool fadeColor, shrink;

    // Start is called before the first frame update
    public void Start()
    {
        // In the listed scenes the component is removed, so no collision can break the object
        // there. Destroy takes effect at the end of the frame, so the rest of Start still runs.
        if ((SceneManager.GetActiveScene().name == "W9L1") || (SceneManager.GetActiveScene().name == "W9L2") || (SceneManager.GetActiveScene().name == "W9L3") || 
        (SceneManager.GetActiveScene().name == "W9L4") || (SceneManager.GetActiveScene().name == "W9L5") || (SceneManager.GetActiveScene().name == "W9L6") |
        (SceneManager.GetActiveScene().name == "W9L7") || (SceneManager.GetActiveScene().name == "W9L8") || (SceneManager.GetActiveScene().name == "W9L9") || 
        (SceneManager.GetActiveScene().name == "W9L10") || (SceneManager.GetActiveScene().name == "LP1L1") || (SceneManager.GetActiveScene().name == "LP1L2") |
        (SceneManager.GetActiveScene().name == "LP1L3") || (SceneManager.GetActiveScene().name == "LP1L4") || (SceneManager.GetActiveScene().name == "LP1L5") || 
        (SceneManager.GetActiveScene().name == "LP1L6") || (SceneManager.GetActiveScene().name == "LP1L7") || (SceneManager.GetActiveScene().name == "LP1L8") |
        (SceneManager.GetActiveScene().name == "LP1L9") || (SceneManager.GetActiveScene().name == "LP1L10") || (SceneManager.GetActiveScene().name == "LP1L11") | 
        (SceneManager.GetActiveScene().name == "LP1L12") || (SceneManager.GetActiveScene().name == "LP1L13") || (SceneManager.GetActiveScene().name == "LP1L14") |
        (SceneManager.GetActiveScene().name == "LP1L15") || (SceneManager.GetActiveScene().name == "LP1L16") || (SceneManager.GetActiveScene().name == "LP1L17") |
        (SceneManager.GetActiveScene().name == "LP1L18") || (SceneManager.GetActiveScene().name == "LP1L19") || (SceneManager.GetActiveScene().name == "LP1L20") |
        (SceneManager.GetActiveScene().name == "LP1L21") || (SceneManager.GetActiveScene().name == "LP1L22") || (SceneManager.GetActiveScene().name == "LP1L23") |
        (SceneManager.GetActiveScene().name == "LP1L24") || (SceneManager.GetActiveScene().name == "LP1L25") || (SceneManager.GetActiveScene().name == "LP1L26") |
        (SceneManager.GetActiveScene().name == "LP1L27") || (SceneManager.GetActiveScene().name == "LP1L28") || (SceneManager.GetActiveScene().name == "LP1L29") | 
        (SceneManager.GetActiveScene().name == "LP1L30") || (SceneManager.GetActiveScene().name == "LP2L9"))
            Destroy(this);
        if (gameObject.name == "Small Box")
            breakForce = 10;
    }

    //WHEN THE OBJECT COLLIDES
    public void OnCollisionEnter2D(Collision2D c)
    {
        // The test uses the relative velocity of both bodies, so a fast object striking a resting
        // box counts the same as the box falling onto it. With breakForce 14, a hit at 15 units
        // per second breaks it and one at 14 does not.
        if (c.relativeVelocity.magnitude > breakForce)
        {
            if (c.gameObject.CompareTag("Player"))
            {
                // Clears climbing on each object named Liquid 0 through Liquid 8, so all nine must
                // be in the scene when the player breaks something.
                GameObject.Find("Liquid 0").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 1").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 2").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 3").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 4").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 5").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 6").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 7").GetComponent<PlayerJump>().climbing = false;
                GameObject.Find("Liquid 8").GetComponent<PlayerJump>().climbing = false;
            }
            StartCoroutine(BreakObject());
        }
        // Contact with any of these tags breaks the object at any speed, independent of the speed
        // test above.
        if (c.gameObject.CompareTag("Lava") || c.gameObject.CompareTag("Falling Block") || c.gameObject.CompareTag("Z Block") || c.gameObject.CompareTag("Explosion") || c.gameObject.CompareTag("Firewall"))
            StartCoroutine(BreakObject());
    }

    //WHEN THE PHYSICS ARE UPDATED
    public void FixedUpdate()
    {
        //FADES/SHRINKS OUT THE SPRITES OF THE OBJECT
        if (fadeColor)
            GetComponent<SpriteRenderer>().color = new Color(GetComponent<SpriteRenderer>().color.r + fadeSpeed * 2, GetComponent<SpriteRenderer>().color.g + fadeSpeed * 2, 
            GetComponent<SpriteRenderer>().color.b + fadeSpeed * 2, GetComponent<SpriteRenderer>().color.a - fadeSpeed); 
        // Each step takes shrinkSpeed (20%) off every positive scale axis. A scale of 1 becomes
        // 0.8, then 0.64, then 0.512, and keeps shrinking toward zero without reaching it.
        if (shrink)
        {
            Vector3 shrinkScale = gameObject.GetComponent<Transform>().localScale;
            if (gameObject.GetComponent<Transform>().localScale.x > 0) 
                shrinkScale.x = gameObject.GetComponent<Transform>().localScale.x - shrinkSpeed * GetComponent<Transform>().localScale.x;
            if (gameObject.GetComponent<Transform>().localScale.y > 0) 
                shrinkScale.y = gameObject.GetComponent<Transform>().localScale.y - shrinkSpeed * GetComponent<Transform>().localScale.y;
            if (gameObject.GetComponent<Transform>().localScale.z > 0) 
                shrinkScale.z = gameObject.GetComponent<Transform>().localScale.z - shrinkSpeed * GetComponent<Transform>().localScale.z;
            gameObject.GetComponent<Transform>().localScale = shrinkScale;
        }
    }

    //BREAKS THE OBJECT
    public IEnumerator BreakObject()
    {
        // Trigger colliders stop the breaking object from blocking anything, and freezing the
        // rigidbody holds it in place while it fades.
        if (gameObject.GetComponent<BoxCollider2D>())
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        if (gameObject.GetComponent<CircleCollider2D>())
            gameObject.GetComponent<CircleCollider2D>().isTrigger = true;
        if (gameObject.GetComponent<Rigidbody2D>())
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        gameObject.layer = 30;
        // With fadeSpeed 0.05, each physics step raises r, g and b by 0.1 and lowers alpha by
        // 0.05. The sprite therefore moves toward white and goes from full opacity to transparent
        // in 20 steps.
        fadeColor = true;
        shrink = true;

        // After two seconds the whole GameObject is removed, which ends the fade and the shrink.
        yield return new WaitForSeconds(2);
        Destroy(gameObject);
    }
}
