using UnityEngine;

public class LevelPackDestroyAudio : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        
            this.gameObject.GetComponent<AudioSource>().Play();
    }

    public void FixedUpdate()
    {
        // Also false if the clip is paused or never started; either way the object removes itself.
        if (this.gameObject.GetComponent<AudioSource>().isPlaying == false){
            Destroy(this.gameObject);
        }
    }
}
