/*
 * Slides a block left by speed per physics step while falling is true and right while it is false,
 * and each collision reverses the direction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HorizontalFallingBlock : MonoBehaviour
{
    public static float speed = 0.1f;
    public bool falling = true;
    public static float cooldownTime = 3f;
    public bool fallAllowed = true;
    public Rigidbody2D rb;
    public Transform tr;

    public void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        tr = gameObject.GetComponent<Transform>();
    }

    public void FixedUpdate()
    {
        // Rotation is reset every step, so contacts cannot leave the block tipped.
        tr.rotation = Quaternion.identity;
        if (!falling)
            tr.position = new Vector3(tr.position.x + speed, tr.position.y, tr.position.z);
        else
            tr.position = new Vector3(tr.position.x - speed, tr.position.y, tr.position.z);
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        falling = !falling;
    }
}
