using System.Collections;
using UnityEngine;

public class DeathScript : MonoBehaviour
{
    public GameObject destroyAudio;

    // Start is called before the first frame update
    public void Start()
    {

        if (gameObject.name != "LP1 Enemy")
        {
            // Every object using this script except the one named "LP1 Enemy" needs a
            // BoxCollider2D. It is made a trigger so objects pass into the zone and raise
            // OnTriggerEnter2D.
            gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }

    }

    public void OnTriggerEnter2D(Collider2D c) //when something collides with the kill zone, if that thing has a Rigidbody2D component, start the coroutine killing the object
    {
        if (!c.gameObject.isStatic && c.gameObject.GetComponent<Rigidbody2D>() && !c.gameObject.CompareTag("Companion") && !c.gameObject.CompareTag("Enemy"))
        {
            StartCoroutine(ItemDeath(c.gameObject));
        }

        // Enemies skip the fade and are removed instantly, and only by the zone with this exact
        // name.
        if (gameObject.name == "Void Particles Bottom LP1" && c.gameObject.CompareTag("Enemy")) //kills enemies that enter zone in LP1
        {
            Destroy(c.gameObject);
        }
    }

    public IEnumerator LowerAudioVolume(GameObject g) //lowers the volume of a given object from 100% to 0%
    {
        // Volume is clamped to 0..1, so the 0.05 steps end at exactly 0, after 20 steps from full
        // volume.
        while (g.GetComponent<AudioSource>().volume != 0)
        {
            g.GetComponent<AudioSource>().volume = g.GetComponent<AudioSource>().volume - 0.05f;
            yield return new WaitForSeconds(0.01f);
        }
    }

    public IEnumerator ItemDeath(GameObject g) //kills the object by playing a sound and fading it out
    {
        // The sound is a separate instance not parented to g, so it keeps playing after g is
        // destroyed.
        Instantiate(destroyAudio); //plays the sound before getting rid of the object in case the object has a sound playing of its own

        {
            SpriteRenderer sprite;
            if (g.GetComponent<SpriteRenderer>())
            {
                 sprite = g.GetComponent<SpriteRenderer>();
            }
            else
            {
                sprite = g.GetComponentInChildren<SpriteRenderer>();
            }
            g.GetComponent<Rigidbody2D>().gravityScale = 0; //prevents the object from moving past the void
            // Keeps horizontal speed but sets a slow downward speed of 0.3 units per second.
            g.GetComponent<Rigidbody2D>().linearVelocity = new Vector2(g.GetComponent<Rigidbody2D>().linearVelocity.x, -0.3f);

            if (g.GetComponent<AudioSource>()) //lowers the volume of any objects with sounds
            {
                StartCoroutine(LowerAudioVolume(g));
            }

            if (g.GetComponent<Bomb>()) //prevents bomb from killing the player in the void
            {
                Destroy(g.GetComponent<Bomb>());
            }

            // Fifty steps of 0.02 take an opaque sprite to alpha 0. Each wait spans at least one
            // frame.
            for (int i = 0; i < 50; i++) //fades the object
            {
                // If no sprite was found, or it has been destroyed, the fade stops and g is
                // destroyed at once.
                if (!sprite)
                {
                    break;
                }
                sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, sprite.color.a - 0.02f);

                if (g.GetComponent<BoxCollider2D>()) //shrinks them down to prevent them from annoyingly staying on the ground if they fall between tiles
                {
                    g.GetComponent<BoxCollider2D>().size = new Vector2(g.GetComponent<BoxCollider2D>().size.x - 0.01f, g.GetComponent<BoxCollider2D>().size.y - 0.01f);
                }

                if (g.GetComponent<CircleCollider2D>())
                {
                    g.GetComponent<CircleCollider2D>().radius = g.GetComponent<CircleCollider2D>().radius - 0.01f;
                }

                yield return new WaitForSeconds(0.01f);
            }
        }

        Destroy(g);
    }
}
