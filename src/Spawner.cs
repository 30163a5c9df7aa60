/*
 * Repeatedly shows buildup particles and sound, then spawns amount copies of a prefab with spawn
 * particles and sound, at the spawner or at customPosition. Both repeating calls are scheduled for
 * the same times. Start only logs missing references.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

    public GameObject @object, buildupParticles, spawnParticles;
    public AudioClip buildUpAudio, spawnAudio;
    public bool allowSpawns = true;
    public float amount = 1, warmupTime, interval = 5f;
    public bool useCustomPosition;
    public Vector3 customPosition;
    public bool useSpawnerRotation;
    public bool playAudio = true;

    public void Start()
    {
        if (@object == null)
        {
            Debug.LogError("Object to spawn not specified.");
        }
        if (buildupParticles == null)
        {
            Debug.LogError("Buildup Particles not specified.");
        }
        if (spawnParticles == null)
        {
            Debug.LogError("Spawn Particles not specified.");
        }
        // The added second delays the first cycle, so warmupTime 0 and interval 5 spawn at 1, 6
        // and 11 seconds and so on.
        warmupTime += 1;
        InvokeRepeating("SpawnParticles", warmupTime, interval);
        InvokeRepeating("Spawn", warmupTime + 0, interval);
    }

    public void Spawn()
    {
            // Counting down from amount minus one while above -1 makes amount copies for whole
            // numbers. An amount of 0 spawns none, and 2.5 runs for 1.5 and 0.5, giving 2.
            for (var i = (amount - 1); i > -1; i--)
            {
                if (!useCustomPosition)
                {
                    if (useSpawnerRotation)
                    {
                        // Uses the spawner's localRotation, which matches its world rotation only
                        // when no parent is rotated.
                        Instantiate(@object, transform.position, GetComponent<Transform>().localRotation);
                    }
                    else
                    {
                        Instantiate(@object, transform.position, Quaternion.identity);
                    }
                }
                else
                {
                    if (useSpawnerRotation)
                    {
                        Instantiate(@object, customPosition, GetComponent<Transform>().localRotation);
                    }
                    else
                    {
                        Instantiate(@object, customPosition, Quaternion.identity);
                    }
                }
        }
        if (!useCustomPosition)
        {
            Instantiate(spawnParticles, transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(spawnParticles, customPosition, Quaternion.identity);
        }
        if (playAudio)
        {
            // Stopping and swapping the clip lets this sound cut off the buildup sound on the same
            // AudioSource.
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().clip = spawnAudio;
            GetComponent<AudioSource>().Play();
        }
    }

    public void SpawnParticles()
    {
        if (playAudio)
        {
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().clip = buildUpAudio;
            GetComponent<AudioSource>().Play();
        }
        if (!useCustomPosition)
        {
            Instantiate(buildupParticles, transform.position, Quaternion.identity);
        }
        else
        {
            Instantiate(buildupParticles, customPosition, Quaternion.identity);
        }
    }
}
