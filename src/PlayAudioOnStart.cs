using System;
using UnityEngine;

[Serializable]
public class PlayAudioOnStart : MonoBehaviour
{
    /// <summary>
    /// Expects an AudioSource on the same GameObject and plays it once when the component starts.
    /// </summary>
    public virtual void Start()
    {
        //Just in case it starts disabled for some reason.
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.GetComponent<AudioSource>().enabled = true;
        
        gameObject.GetComponent<AudioSource>().Play();
    }
}
