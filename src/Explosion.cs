/*
 * Grows an explosion by growthSpeed on each axis every physics step until its x scale reaches 6,
 * then fades its sprite and removes it. FixedUpdate drives both the growth and the fading.
 * EndExplosion turns fading on, switches off the collider and particle emission, and destroys the
 * object three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Explosion : MonoBehaviour
{
    public static float growthSpeed = 0.1f;
    public static float fadeSpeed = 0.01f;
    public bool fading;
    void FixedUpdate()
    {
        if (GetComponent<Transform>().localScale.x < 6f)
            GetComponent<Transform>().localScale = new Vector3(GetComponent<Transform>().localScale.x + growthSpeed, GetComponent<Transform>().localScale.y + growthSpeed, GetComponent<Transform>().localScale.z + growthSpeed);
        else
            StartCoroutine(EndExplosion());

        if (fading)
        {
            Color temp = gameObject.GetComponentInChildren<SpriteRenderer>().color;
            // Alpha drops by 0.01 per physics step, so a fully opaque sprite reaches zero after
            // 100 steps.
            temp.a = gameObject.GetComponentInChildren<SpriteRenderer>().color.a - fadeSpeed;
            gameObject.GetComponentInChildren<SpriteRenderer>().color = temp;
        }
    }

    public IEnumerator EndExplosion()
    {
        fading = true;
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<ParticleSystem>().emissionRate = 0f;

        yield return new WaitForSeconds(3f);

        Destroy(gameObject);
    }

}
