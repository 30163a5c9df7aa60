/*
 * Keeps a spike locked on x and upright, and pushes it up with an impulse of jumpForce on every
 * physics step that it overlaps a non-trigger collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JumpingSpike : MonoBehaviour
{
    public float jumpForce = 5f;

    public void Start()
    {
        gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation | RigidbodyConstraints2D.FreezePositionX;
        gameObject.GetComponent<Rigidbody2D>().sleepMode = RigidbodySleepMode2D.NeverSleep;
    }

    public void OnTriggerStay2D(Collider2D t)
    {
        if (!t.isTrigger)
            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);
    }
}
