/*
 * Drives a walking enemy that slides left or right by a fixed step each physics update and is
 * pushed down by extra force. Collisions either turn it around or start its death. SwitchDirection
 * and RestartSwitch share switchAllowed to limit how often it can turn. Death sets the shrink and
 * fadeColor flags that FixedUpdate then animates. Other scripts also start Death, so dying guards
 * against running the sequence twice.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

    public static float speed = 0.04f;
    public float extraGravity = 5f;
    public bool movementAllowed = true;
    public bool switchAllowed = true;
    public bool goingLeft = true;
    public static float fadeSpeed = 0.05f;
    public static float shrinkSpeed = 0.03f;
    public bool shrink;
    public bool fadeColor;
    public bool dying;
    public bool lastCollisionWithPlayer;

    public GameObject deathParticles;

    public void FixedUpdate()
    {
        if (movementAllowed)
        {
            if (goingLeft)
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -extraGravity));
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + -speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }
            else
            {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(0, -extraGravity));
                GetComponent<Transform>().position = new Vector3(GetComponent<Transform>().position.x + speed, GetComponent<Transform>().position.y, GetComponent<Transform>().position.z);
            }
        }

        if (fadeColor)
        {
            // Each step alpha falls by fadeSpeed and each colour channel rises by twice that. With
            // the default 0.05, an opaque sprite becomes fully transparent after 20 steps while
            // brightening towards white.
            Color toFade = gameObject.GetComponentInChildren<SpriteRenderer>().color;
            toFade.a = gameObject.GetComponentInChildren<SpriteRenderer>().color.a - fadeSpeed;
            toFade.r = gameObject.GetComponentInChildren<SpriteRenderer>().color.r + (fadeSpeed * 2);
            toFade.g = gameObject.GetComponentInChildren<SpriteRenderer>().color.g + (fadeSpeed * 2);
            toFade.b = gameObject.GetComponentInChildren<SpriteRenderer>().color.b + (fadeSpeed * 2);
            gameObject.GetComponentInChildren<SpriteRenderer>().color = toFade;
        }
        if (shrink)
        {
            Vector3 toShrink = gameObject.GetComponent<Transform>().localScale;
            // Each axis shrinks only while it is positive, so a scale of 1 takes 34 steps of 0.03
            // and stops at -0.02.
            if (gameObject.GetComponent<Transform>().localScale.x > 0)
            {
                toShrink.x = gameObject.GetComponent<Transform>().localScale.x - shrinkSpeed;
            }
            if (gameObject.GetComponent<Transform>().localScale.y > 0)
            {
                toShrink.y = gameObject.GetComponent<Transform>().localScale.y - shrinkSpeed;
            }
            if (gameObject.GetComponent<Transform>().localScale.z > 0)
            {
                toShrink.z = gameObject.GetComponent<Transform>().localScale.z - shrinkSpeed;
            }
            gameObject.GetComponent<Transform>().localScale = toShrink;
        }
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        // Overwritten on every collision, so Death only sees the latest contact.
        if (c.gameObject.tag == "Player")
        {
            lastCollisionWithPlayer = true;
        }
        else { lastCollisionWithPlayer = false; }
        switch (c.gameObject.tag)
        {
            case "Enemy": SwitchDirection(); break;
            case "Wall": SwitchDirection(); break;
        }
        // Objects named Button only turn the enemy, and the method returns before the hazard tags
        // are checked.
        if (c.gameObject.name == "Button")
        {
            SwitchDirection();
            return;
        }

        // Hazard tags start Death, but touching the Player alone does not.
        if (c.gameObject.tag == "Spike")
        {
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Lava")
        {
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Falling Block")
        {
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Z Block")
        {
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Explosion"){
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Firewall"){
            StartCoroutine(Death());
        }else if (c.gameObject.tag == "Player Bomb Explosion"){
            StartCoroutine(Death());
        }
    }

    public void SwitchDirection()
    {
        // The upward impulse makes the enemy hop as it turns. RestartSwitch then blocks further
        // turns for 0.1 seconds, so collisions arriving together, such as a wall hit and an
        // EnemySwitch trigger, flip direction only once.
        if (switchAllowed){
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 4), ForceMode2D.Impulse);
            goingLeft = !goingLeft;
            StartCoroutine(RestartSwitch());
        }
    }

    public IEnumerator RestartSwitch()
    {
        switchAllowed = false;
        yield return new WaitForSeconds(0.1f);
        switchAllowed = true;
    }

    public IEnumerator Death()
    {
        // A death that followed contact with the Player clears the achievement flag and starts the
        // jump-disable coroutine on the Canvas's UniversalControls.
        if (lastCollisionWithPlayer)
        {
            AchievementManager.noEnemiesKilled = false;
            StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableJump());
        }

        if (transform)
        {
            // The side and shadow child colliders are removed on every call, before the dying
            // check, so a repeated call still removes them.
            if (transform.Find("Enemy Left Collider"))
            {
                Destroy(transform.Find("Enemy Left Collider").gameObject);
            }
            if (transform.Find("Enemy Right Collider"))
            {
                Destroy(transform.Find("Enemy Right Collider").gameObject);
            }
        }
        if (transform.Find("Enemy Shadow Colliders"))
        {
            Destroy(transform.Find("Enemy Shadow Colliders").gameObject);
        }
        // Only the first call runs this sequence. Retagging as Wall makes other enemies and
        // EnemySwitch triggers treat the body as an obstacle. The body is then stopped and frozen,
        // and particles are spawned before the object is destroyed 0.3 seconds later.
        if (!dying)
        {
            dying = true;
            gameObject.tag = "Wall";
            movementAllowed = false;
            shrink = true;
            fadeColor = true;
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            Instantiate(deathParticles, GetComponent<Transform>().position, Quaternion.identity);
            yield return new WaitForSeconds(0.3f);
            Destroy(gameObject);
        }
    }
}
