/*
 * Walks an enemy left or right by a fixed step per physics update and turns it around at walls and
 * other enemies. Start renames the object so enemies recognise each other by name; in super mode
 * it also triples the speed and enlarges the enemy. Collisions and triggers route through
 * SwitchDirection, whose 0.1-second cooldown stops repeated contacts from flipping direction every
 * step. Touching a Companion starts DecreaseTime on the object named Real Companion, with 5, or 10
 * in super mode. A trigger with the void particle's name destroys the enemy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LP1Enemy : MonoBehaviour
{
    public bool superMode = false;
    public float speed = 0.08f;
    public bool movementAllowed = true;
    public bool switchAllowed = true;
    public bool goingLeft = true;
    public static float extraGravity = 5f;

    void Start()
    {
        // Other enemies are detected through this exact name, so giving it a different name stops
        // enemies from bouncing apart.
        gameObject.name = "LP1 Enemy";

        if (superMode)
        {
            speed = 0.24f;
            gameObject.GetComponent<Transform>().localScale = new Vector3(16f, 18.4f, gameObject.GetComponent<Transform>().localScale.z);
        }
    }
    /// <summary>
    /// Moves by setting the transform directly, speed units per physics step: 0.08 normally, 0.24
    /// for a super enemy.
    /// </summary>
    void FixedUpdate()
    {
        if (movementAllowed)
        {
            Vector3 tempPos = GetComponent<Transform>().position;

            if (goingLeft)
                tempPos.x = GetComponent<Transform>().position.x + -speed;
            else
                tempPos.x = GetComponent<Transform>().position.x + speed;

            GetComponent<Transform>().position = tempPos;

        }
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.name == "LP1 Enemy")
        {
            SwitchDirection();

            // The impulse points away from the other enemy: if the other enemy is to the right,
            // this one is pushed 2 units to the left.
            if (c.gameObject.GetComponent<Transform>().position.x > gameObject.GetComponent<Transform>().position.x)
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-2f, 0f), ForceMode2D.Impulse);
            else
                gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(2f, 0f), ForceMode2D.Impulse);
        }

        if (c.gameObject.CompareTag("Companion"))
        {
            if (superMode)
                StartCoroutine(GameObject.Find("Real Companion").GetComponent<RealCompanion>().DecreaseTime(10));
            else
                StartCoroutine(GameObject.Find("Real Companion").GetComponent<RealCompanion>().DecreaseTime(5));
        }
    }
    public void OnTriggerEnter2D(Collider2D t)
    {
        // Walls named Jumpable Wall, Bouncy Stuff or Bouncy Stuff Mini do not turn the enemy.
        if (t.gameObject.CompareTag("Wall") && t.gameObject.name != "Jumpable Wall" && t.gameObject.name != "Bouncy Stuff" && t.gameObject.name != "Bouncy Stuff Mini")
            SwitchDirection();

        if (t.gameObject.name == "Void Particle Bottom LP1")
            Destroy(gameObject);
    }

    public void OnTriggerStay2D(Collider2D t)
    {
        if (t.gameObject.CompareTag("Wall") && t.gameObject.name != "Jumpable Wall" && t.gameObject.name != "Bouncy Stuff" && t.gameObject.name != "Bouncy Stuff Mini")
            SwitchDirection();
    }

    public void SwitchDirection()
    {
        if (switchAllowed)
        {
            // The upward impulse of 8 makes each turn a hop.
            GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 8f), ForceMode2D.Impulse);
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
}
