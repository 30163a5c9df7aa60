/*
 * When the player enters this trigger, it records the checkpoint as reached, sets the health of
 * the object named Player to 3 and plays its sound.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    public static bool checkpointGet;

    public void Start()
    {
        // The flag is static, so any checkpoint's Start clears it for all of them.
        checkpointGet = false;
    }

    public void OnTriggerEnter2D(Collider2D t)
    {
        if (t.gameObject.CompareTag("Player"))
        {
            GameObject.Find("Player").GetComponent<PlayerHealth>().health = 3;
            checkpointGet = true;
            // Re-entering while the sound is still playing does not restart it.
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
}
