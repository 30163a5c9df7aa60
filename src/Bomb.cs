/*
 * Flashes a bomb sprite red with rising pitch and shortening pauses, then replaces the bomb with
 * an explosion prefab. Start launches BombAnimation, which ends in Explode. A collision with any
 * of the listed hazard tags calls Explode earlier.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Bomb : MonoBehaviour
{
    public static float startWaitTime = 0.7f;
    public float waitTime = 0.7f;

    public static float waitTimeLowerer = 0.1f;

    public SpriteRenderer sprite;
    /// <summary>
    /// Static, so each Bomb's Start overwrites the color that every bomb restores after a red
    /// flash.
    /// </summary>
    public static Color defaultColor;

    public GameObject explosion;

    void Start()
    {
        waitTime = startWaitTime;
        sprite = gameObject.GetComponentInChildren<SpriteRenderer>();
        defaultColor = sprite.color;

        StartCoroutine(BombAnimation());
    }

    public IEnumerator BombAnimation()
    {
        // Each cycle waits twice, and waitTime drops by 0.1 between the two waits. Starting from
        // 0.7, the pauses run 0.7, 0.6, 0.6, 0.5, 0.5, and so on.
        for (float i = 0; i < 50; i++)
        {
            sprite.color = Color.red;
            GetComponent<AudioSource>().pitch += 0.32f;

            yield return new WaitForSeconds(waitTime);

            sprite.color = defaultColor;
            waitTime -= waitTimeLowerer;

            yield return new WaitForSeconds(waitTime);
        }

        Explode();
    }

    public void Explode()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);
        Destroy(gameObject);
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("Explosion") || c.gameObject.CompareTag("Lava") || c.gameObject.CompareTag("Spike") || c.gameObject.CompareTag("Falling Block") || c.gameObject.CompareTag("Z Block") || c.gameObject.CompareTag("Firewall") || c.gameObject.CompareTag("Player Bomb Explosion"))
            Explode();
    }
}
