/*
 * Spawns the particles prefab at the first contact point of every collision.
 */
using UnityEngine;

public class LavaPool : MonoBehaviour
{
    //VARIABLES
    public GameObject particles;

    public void OnCollisionEnter2D(Collision2D c)
    {
        Instantiate(particles, c.contacts[0].point, Quaternion.identity);
    }
}
