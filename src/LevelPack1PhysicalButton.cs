/*
 * A one-shot button that only the object named Real Companion can press. Contact sets animate, and
 * the next physics step does three things: it starts the slide coroutine, latches buttonPressed
 * and runs ButtonFunction. ButtonFunction either removes or switches off a target, or brings a
 * hidden object back to its saved place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelPack1PhysicalButton : MonoBehaviour
{
    //VARIABLES
    public Transform buttonTransform;
    public bool buttonPressed;
    public bool animate;
    public static float animateSpeed = 0.1f;
    public bool animateDown = true, animateUp, animateLeft, animateRight;
    public GameObject buttonParticles;
    public bool destroy;
    public GameObject destroyableObject;
    public bool teleport;
    public GameObject teleportObject;
    public Vector3 teleportPosition;

    // Start is called before the first frame update
    public void Start()
    {
        buttonTransform = gameObject.GetComponent<Transform>();
        // The button takes its tint from the Real Companion's sprite, so that object must exist in
        // the scene when this runs.
        gameObject.GetComponent<SpriteRenderer>().color = GameObject.Find("Real Companion").GetComponent<SpriteRenderer>().color;

        if (teleport)
        {
            // The teleport target's position is stored, then the object is parked at (1000, 1000)
            // until the button is pressed.
            teleportPosition = teleportObject.GetComponent<Transform>().position;
            teleportObject.GetComponent<Transform>().position = new Vector3(1000, 1000, 0);
        }
    }

    public void FixedUpdate()
    {
        if (!buttonPressed && animate)
        {
            StartCoroutine(Animate());
            // Latching buttonPressed here stops later physics steps and collisions from firing the
            // button again.
            buttonPressed = true;
            ButtonFunction();
        }
    }

    //WHEN THE PLAYER TOUCHES THE BUTTON
    public void OnCollisionEnter2D(Collision2D c)
    {
        if (!buttonPressed)
        {
            if (c.gameObject.name == "Real Companion")
            {
                animate = true;
            }
        }
    }

    //THE BUTTON GOES DOWN 100 px
    public IEnumerator Animate()
    {
        Instantiate(buttonParticles, buttonTransform.position, buttonTransform.rotation);

        // Ten steps of animateSpeed (0.1) move the button 1 unit, with a wait of at least 0.01
        // seconds between steps. Only the first set flag in the order down, up, left, right is
        // used, so the default animateDown wins over the others.
        for (int i = 0; i < 10; i++)
        {
            if (animateDown)
                buttonTransform.position = new Vector3(buttonTransform.position.x, buttonTransform.position.y - animateSpeed, buttonTransform.position.z);
            else if (animateUp)
                buttonTransform.position = new Vector3(buttonTransform.position.x, buttonTransform.position.y + animateSpeed, buttonTransform.position.z);
            
            
            else if (animateLeft)
                buttonTransform.position = new Vector3(buttonTransform.position.x - animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
            else if (animateRight)
                buttonTransform.position = new Vector3(buttonTransform.position.x + animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
            
            yield return new WaitForSeconds(0.01f);
        }
    }
    
    //THE BUTTON'S FUNCTION(s)
    public void ButtonFunction()
    {
        if (destroy)
        {
            // Objects tagged Fire are kept but stop emitting and lose their box collider; any
            // other target is destroyed.
            if (destroyableObject.CompareTag("Fire"))
            {
                destroyableObject.GetComponent<ParticleSystem>().Stop();
                destroyableObject.GetComponent<BoxCollider2D>().enabled = false;
            }
            else 
                Destroy(destroyableObject);
        }
        if (teleport)
            teleportObject.GetComponent<Transform>().position = teleportPosition;
    }

}
