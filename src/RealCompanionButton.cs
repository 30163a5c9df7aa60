/*
 * A button that fires a one-time scene action. A collision from the kind of object chosen by
 * interaction sets animate. The next FixedUpdate then latches buttonPressed, starts the slide
 * animation and calls ButtonFunction with buttonNumber, which disables a named firewall or
 * destroys a named object. Start tints the sprite according to interaction, and the latch makes
 * later contacts do nothing.
 */
using UnityEngine;
using System.Collections;

public class RealCompanionButton : MonoBehaviour {

    public Transform buttonTransform;
    public bool buttonPressed;
    public bool animate;
    public static float animateSpeed = 0.01f;
    /// <summary>
    /// Animate checks these in the order down, up, left, right and uses only the first one set;
    /// with none set the button does not move.
    /// </summary>
    public bool animateDown = true, animateUp, animateLeft, animateRight;
    //0 = any, 1 = player, 2 = companion, 3 = any non static object.
    public float buttonNumber;
    /// <summary>
    /// Compared exactly against 0 to 3. Start logs an error for any other value, and collisions
    /// then never set animate, so the button cannot be pressed.
    /// </summary>
    public float interaction;

    public void Start() {

        buttonTransform = gameObject.GetComponent<Transform>();
        switch(interaction){
            case 0f: GetComponentInChildren<SpriteRenderer>().color = Color.blue; break;
            case 1f: GetComponentInChildren<SpriteRenderer>().color = Color.white; break;
            // Case 2 copies its colour from the object named Companion Sprite, so such a button
            // matches the companion's colour.
            case 2f: GetComponentInChildren<SpriteRenderer>().color = GameObject.Find("Companion Sprite").GetComponent<SpriteRenderer>().color; break;
            case 3f: GetComponentInChildren<SpriteRenderer>().color = Color.green; break;
            default: Debug.LogError("Invalid interaction number!"); break;
        }
    }

    public void FixedUpdate() {
        // Setting buttonPressed right after starting the coroutine means the action runs exactly
        // once, even though animate stays true.
        if (!buttonPressed && animate) {
            StartCoroutine(Animate());
            buttonPressed = true;
            ButtonFunction(buttonNumber);
        }

    }

    public void OnCollisionEnter2D(Collision2D c) {
        if (!buttonPressed) {
            switch(interaction){
                case 0f: if (c.gameObject.CompareTag("Companion") || c.gameObject.CompareTag("Player")) { animate = true; } break; //ANY
                case 1f: if (c.gameObject.CompareTag("Player")) { animate = true; } break; //PLAYER ONLY
                case 2f: if (c.gameObject.CompareTag("Companion")) { animate = true; } break; //COMPANION ONLY
                case 3f: if (!c.gameObject.isStatic && !c.gameObject.CompareTag("Player") && !c.gameObject.CompareTag("Companion")) { animate = true; } break; //ANY NON STATIC
            }
        }
    }

    /// <summary>
    /// The exit handler applies the same rules as entry, so ending contact with a matching object
    /// also sets animate.
    /// </summary>
    public void OnCollisionExit2D(Collision2D c) {
        if (!buttonPressed) {
                switch(interaction){
                case 0f: if (c.gameObject.CompareTag("Companion") || c.gameObject.CompareTag("Player")) { animate = true; } break;
                case 1f: if (c.gameObject.CompareTag("Player")) { animate = true; } break;
                case 2f: if (c.gameObject.CompareTag("Companion")) { animate = true; } break;
                case 3f: if (!c.gameObject.isStatic && !c.gameObject.CompareTag("Player") && !c.gameObject.CompareTag("Companion")) { animate = true; } break;
            }
        }
    }

    public IEnumerator Animate(){
        // 100 moves of animateSpeed give 1 unit of travel with the default 0.01. Each wait resumes
        // no sooner than the next frame, so the slide lasts at least one second and at least 100
        // frames.
        for (int i = 0; i < 100; i++){
            if (animateDown){
                buttonTransform.position = new Vector3(buttonTransform.position.x, buttonTransform.position.y - animateSpeed, buttonTransform.position.z);
            }else if (animateUp){
                buttonTransform.position = new Vector3(buttonTransform.position.x, buttonTransform.position.y + animateSpeed, buttonTransform.position.z);
            }else if (animateLeft){
                buttonTransform.position = new Vector3(buttonTransform.position.x - animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
            }else if (animateRight){
                buttonTransform.position = new Vector3(buttonTransform.position.x + animateSpeed, buttonTransform.position.y, buttonTransform.position.z);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    public void ButtonFunction(float n){ //Edit this function for custom button functions.
        // Values outside 0 to 8 match no case and do nothing.
        switch(n){
            // Each firewall case turns off its BoxCollider2D so it no longer blocks, plays its
            // sound, triples the playback speed of its three particle systems and stops their
            // emission. Particles already shown then clear quickly and no new ones appear. Every
            // object is looked up by exact name.
            case 0f: GameObject.Find("Firewall").GetComponent<BoxCollider2D>().enabled = false; GameObject.Find("Firewall").GetComponent<AudioSource>().Play(); GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall Particles").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false; break;
            case 1f: GameObject.Find("Firewall 1").GetComponent<BoxCollider2D>().enabled = false; GameObject.Find("Firewall 1").GetComponent<AudioSource>().Play(); GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 1 Particles").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 1 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 1 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false; break;
            case 2f:
                                   // The wall and edge cases remove the named object from the
                                   // scene entirely rather than disabling it.
                                   Destroy(GameObject.Find("Wall 1"));
                                   break;
            case 3f:
                                   Destroy(GameObject.Find("Wall 2"));
                                   break;
            // Cases 4 to 6 use GetComponentInChildren for the main system, which also accepts a
            // system on the named object itself.
            case 4f: GameObject.Find("Firewall 2").GetComponent<BoxCollider2D>().enabled = false; GameObject.Find("Firewall 2").GetComponent<AudioSource>().Play(); GameObject.Find("Firewall 2 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 2 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 2 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 2 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false; break;
            case 5f: GameObject.Find("Firewall 3").GetComponent<BoxCollider2D>().enabled = false; GameObject.Find("Firewall 3").GetComponent<AudioSource>().Play(); GameObject.Find("Firewall 3 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 3 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 3 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 3 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false; break;
            case 6f: GameObject.Find("Firewall 4").GetComponent<BoxCollider2D>().enabled = false; GameObject.Find("Firewall 4").GetComponent<AudioSource>().Play(); GameObject.Find("Firewall 4 Particles").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().playbackSpeed = 3; GameObject.Find("Firewall 4 Particles").GetComponentInChildren<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 4 Particles Outline Orange").GetComponent<ParticleSystem>().enableEmission = false; GameObject.Find("Firewall 4 Particles Outline White").GetComponent<ParticleSystem>().enableEmission = false; break;
            case 7f: Destroy(GameObject.Find("Wall 1")); break;
            case 8f: Destroy(GameObject.Find("Edge Cube")); break;
        }
    }
}
