/*
 * A one-shot button whose interaction value chooses both its colour and which colliding objects
 * may press it. A qualifying contact or separation sets animate. The next physics step then starts
 * the slide coroutine, latches buttonPressed and calls ButtonFunction with buttonNumber.
 * ButtonFunction opens a firewall or removes an object, each found by name in the scene. Nothing
 * in this class clears buttonPressed, so each instance fires at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhysicalButton : MonoBehaviour
{
    //VARIABLES
    public Transform buttonTransform;
    public bool buttonPressed;
    public bool animate;
    /// <summary>
    /// animateSpeed is static, so changing it moves every PhysicalButton at the new rate.
    /// </summary>
    public static float animateSpeed = 0.01f;
    public bool animateDown = true, animateUp, animateLeft, animateRight;
    /// <summary>
    /// Both fields are floats but are matched against whole-number cases, so they must hold exact
    /// integer values. interaction runs from 0 to 3 and buttonNumber from 0 to 8.
    /// </summary>
    public float buttonNumber, interaction;

    //SETUP METHOD
    public void Start()
    {
        buttonTransform = gameObject.GetComponent<Transform>();
        // A value outside 0 to 3 logs an error and leaves the sprite colour as it was. No
        // collision case matches such a value either, so that button can never be pressed.
        switch (interaction)
        {
            case 0:
                GetComponentInChildren<SpriteRenderer>().color = Color.blue;
                break;
            case 1:
                GetComponentInChildren<SpriteRenderer>().color = Color.white;
                break;
            case 2:
                // Interaction 2 copies the colour of the object named Companion Sprite, which must
                // exist when Start runs.
                GetComponentInChildren<SpriteRenderer>().color = GameObject.Find("Companion Sprite").GetComponent<SpriteRenderer>().color;
                break;
            case 3:
                GetComponentInChildren<SpriteRenderer>().color = Color.green;
                break;
            default:
                Debug.LogError("Invalid interaction number!");
                break;
        }
    }

    //TO MOVE THE BUTTON
    public void FixedUpdate()
    {
        // Collisions only raise animate; the work happens here on the next physics step.
        // buttonPressed is set before ButtonFunction so the press runs once.
        if (!buttonPressed && animate)
        {
            StartCoroutine(Animate());
            buttonPressed = true;
            ButtonFunction(buttonNumber);
        }
    }

    //WHEN AN OBJECT COLLIDES WITH THIS OBJECT
    public void OnCollisionEnter2D(Collision2D c)
    {
        if (!buttonPressed)
        {
            // Who may press depends on interaction: 0 accepts the Companion or Player tags, 1 only
            // Player, 2 only Companion, and 3 any non-static object with neither tag.
            switch (interaction)
            {
                case 0:
                    if (c.gameObject.CompareTag("Companion") || c.gameObject.CompareTag("Player"))
                        animate = true;
                    break;
                case 1:
                    if (c.gameObject.CompareTag("Player"))
                        animate = true;
                    break;
                case 2:
                    if (c.gameObject.CompareTag("Companion"))
                        animate = true;
                    break;
                case 3:
                    // Case 3 reads isStatic on the other GameObject, so an object flagged static
                    // never presses this button, even if it moves.
                    if (!c.gameObject.isStatic && !c.gameObject.CompareTag("Player") && !c.gameObject.CompareTag("Companion"))
                        animate = true;
                    break;
            }
        }
    }

     //WHEN AN OBJECT EXITS COLLIDING WITH THIS OBJECT
     public void OnCollisionExit2D(Collision2D c)
    {
        // Leaving contact applies the same tests as OnCollisionEnter2D and also sets animate, so
        // either event can trigger the press.
        if (!buttonPressed)
        {
            switch (interaction)
            {
                case 0:
                    if (c.gameObject.CompareTag("Companion") || c.gameObject.CompareTag("Player"))
                        animate = true;
                    break;
                case 1:
                    if (c.gameObject.CompareTag("Player"))
                        animate = true;
                    break;
                case 2:
                    if (c.gameObject.CompareTag("Companion"))
                        animate = true;
                    break;
                case 3:
                    if (!c.gameObject.isStatic && !c.gameObject.CompareTag("Player") && !c.gameObject.CompareTag("Companion"))
                        animate = true;
                    break;
            }
        }
    }

    //THE BUTTON GOES DOWN 100 px
    public IEnumerator Animate()
    {
        // A hundred steps of animateSpeed (0.01) move the button 1 unit along the first set
        // direction flag, in the order down, up, left, right. Each step waits at least 0.01
        // seconds, so the slide takes a second or longer.
        for (int i = 0; i < 100; i++)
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
    public void ButtonFunction(float n)
    {
        // Each case looks up its targets by exact name with GameObject.Find, so the named objects
        // must be active in the scene when the button fires. A number with no case does nothing.
        switch (n)
        {
            case 0:
                // Opening a firewall disables its box collider so objects can pass, plays its
                // sound, and triples the playback speed of its three particle systems. It also
                // turns off their emission, so the particles already in the air play out faster.
                GameObject.Find("Firewall").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Firewall").GetComponent<AudioSource>().Play();
                GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false;
                break;
            case 1:
                GameObject.Find("Firewall 1").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Firewall 1").GetComponent<AudioSource>().Play();
                GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false;
                break;
            case 2:
                // Cases 2 and 7 both destroy the object named Wall 1.
                Destroy(GameObject.Find("Wall 1"));
                break;
            case 3:
                Destroy(GameObject.Find("Wall 2"));
                break;
            case 4:
                GameObject.Find("Firewall 2").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Firewall 2").GetComponent<AudioSource>().Play();
                GameObject.Find("Firewall 2 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                // For firewalls 2 to 4, the main particle object uses GetComponentInChildren,
                // which returns a ParticleSystem on the object itself before it checks the
                // children.
                GameObject.Find("Firewall 2 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false;
                break;
            case 5:
                GameObject.Find("Firewall 3").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Firewall 3").GetComponent<AudioSource>().Play();
                GameObject.Find("Firewall 3 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 3 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false;
                break;
            case 6:
                GameObject.Find("Firewall 4").GetComponent<BoxCollider2D>().enabled = false;
                GameObject.Find("Firewall 4").GetComponent<AudioSource>().Play();
                GameObject.Find("Firewall 4 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3f;
                GameObject.Find("Firewall 4 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false;
                GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false;
                break;
            case 7:
                Destroy(GameObject.Find("Wall 1"));
                break;
            case 8:
                Destroy(GameObject.Find("Edge Cube"));
                break;
        }
    }
}
