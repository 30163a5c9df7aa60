/*
 * Destroys this wall when an object tagged "Player Bomb Explosion" hits it, after starting
 * DisableJump on the canvas controls.
 */
using UnityEngine;

public class ExplodingWall : MonoBehaviour
{
    public void OnCollisionEnter2D(Collision2D c)
    {
        if(c.gameObject.CompareTag("Player Bomb Explosion"))
        {
            StartCoroutine(GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableJump());
            Destroy(gameObject);
        }
    }
}
