using UnityEngine;

/// <summary>
/// Plays one of three splash clips once, then removes only this script so the AudioSource finishes
/// playing.
/// </summary>
public class LavaHitParticles : MonoBehaviour
{
    //SOUND STUFF
    public AudioClip s1, s2, s3;

    // Start is called before the first frame update
    public void Start()
    {
        int clip = Random.Range(0, 3);
        gameObject.GetComponent<AudioSource>().clip = clip == 0 ? s1 : clip == 1 ? s2 : s3;
        gameObject.GetComponent<AudioSource>().Play();
        Destroy(this);
    }
}
