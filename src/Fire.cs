/*
 * Cycles a fire hazard on and off after an optional start delay. StartLoop hides the flames,
 * disables the collider, waits startDelay and then starts Loop. Loop plays the sound, shows the
 * flames, enables the collider after 1.5 seconds, hides everything again and restarts itself
 * through LoopAgain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Fire : MonoBehaviour
{
    public float startDelay;
    public static float waitAmount = 1f;

    public void Start()
    {
        StartCoroutine(StartLoop());
    }

    public IEnumerator StartLoop()
    {
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        gameObject.GetComponent<ParticleSystem>().startSize = 0f;
        yield return new WaitForSeconds(startDelay);

        StartCoroutine(Loop());
    }

    public IEnumerator Loop()
    {
        gameObject.GetComponent<AudioSource>().Play();
        gameObject.GetComponent<ParticleSystem>().startSize = 1f;
        // With waitAmount 1, one cycle lasts 4.5 seconds. The collider is on for 2 of those
        // seconds: it switches on 1.5 seconds after the flames appear and off 1 second after they
        // hide.
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
        yield return new WaitForSeconds(waitAmount);
        gameObject.GetComponent<ParticleSystem>().startSize = 0f;
        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(waitAmount);
        LoopAgain();
    }

    public void LoopAgain()
    {
        StartCoroutine(Loop());
    }
}
