/*
 * Places a lava particle emitter once when it wakes: it centres the emitter on its parent's x,
 * sets its height unless overrideYPosition is on, and scales its emission with the parent's width.
 */
using UnityEngine;

public class LavaParticles : MonoBehaviour
{
    //VARIABLES
    public bool overrideYPosition;
    
    public void Awake()
    {
        gameObject.GetComponent<Transform>().localPosition = new Vector3(0, gameObject.GetComponent<Transform>().localPosition.y, gameObject.GetComponent<Transform>().localPosition.z);
        if(!overrideYPosition)
            gameObject.GetComponent<Transform>().localPosition = new Vector3(gameObject.GetComponent<Transform>().localPosition.x, 0.104f, gameObject.GetComponent<Transform>().localPosition.z);
        gameObject.GetComponent<Transform>().localScale = new Vector3(1, gameObject.GetComponent<Transform>().localScale.y, gameObject.GetComponent<Transform>().localScale.z);
        ParticleSystem.EmissionModule em = gameObject.GetComponent<ParticleSystem>().emission;
        // Emission follows the parent's x scale, so a parent 4.4 wide gives a rate of 2.
        em.rate = gameObject.GetComponent<Transform>().parent.localScale.x / 2.2f;
        Destroy(this);
    }
}
