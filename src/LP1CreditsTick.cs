/*
 * Plays the GameObject's AudioSource once per second without end: the coroutine plays it, waits
 * one second, then starts a fresh copy of itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LP1CreditsTick : MonoBehaviour {
    public AudioSource a;

    public void Start () {
        a = this.gameObject.GetComponent<AudioSource>();
        StartCoroutine(TickLoop());
    }

    public IEnumerator TickLoop() {
        a.Play();
        yield return new WaitForSeconds(1);
        TickLoopAgain();
    }

    public void TickLoopAgain() {
        StartCoroutine(TickLoop());
    }
}
