/*
 * Loops the AudioSource on the same GameObject, starting it in Start and restarting it in Update
 * whenever it stops.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ContinousPlay : MonoBehaviour {
    public AudioSource a;
    public Slider mainVolumeSelector;

    public void Start () {
        a = this.gameObject.GetComponent<AudioSource>();
        a.Play();
    }

    public void Update() {
        if (!a.isPlaying) {
            a.Play();
        }
    }
}
