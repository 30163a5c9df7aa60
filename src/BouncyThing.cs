/*
 * Pushes a colliding object tagged Player or Enemy away from this object, treating each axis
 * separately. On contact, the other object's position is compared with this one's, first on y and
 * then on x. For each axis where the two differ, an impulse of size force is applied at the first
 * contact point, pointing away from this object. Both tags get the same treatment, and other tags
 * are ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BouncyThing : MonoBehaviour
{
    /// <summary>
    /// Static, so changing it changes the push for every instance at once.
    /// </summary>
    public static float force = 3;

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.tag == "Player")
        {
            // When the y positions are equal, neither branch runs and there is no vertical push.
            // For example, with force 3 and the player above, the impulse is (0, 3).
            if (c.gameObject.GetComponent<Transform>().position.y > GetComponent<Transform>().position.y) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(0, force), c.contacts[0].point, ForceMode2D.Impulse); }
            else if (c.gameObject.GetComponent<Transform>().position.y < GetComponent<Transform>().position.y) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(0, -force), c.contacts[0].point, ForceMode2D.Impulse); }

            // This check is independent of the y check, so a diagonal hit gets both pushes. With
            // force 3, a player above and to the right gets (0, 3) and then (3, 0), a total of (3,
            // 3).
            if (c.gameObject.GetComponent<Transform>().position.x > GetComponent<Transform>().position.x) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(force, 0), c.contacts[0].point, ForceMode2D.Impulse); }
            else if (c.gameObject.GetComponent<Transform>().position.x < GetComponent<Transform>().position.x) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(-force, 0), c.contacts[0].point, ForceMode2D.Impulse); }
        }
        else if (c.gameObject.tag == "Enemy")
        {
            if (c.gameObject.GetComponent<Transform>().position.y > GetComponent<Transform>().position.y) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(0, force), c.contacts[0].point, ForceMode2D.Impulse); }
            else if (c.gameObject.GetComponent<Transform>().position.y < GetComponent<Transform>().position.y) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(0, -force), c.contacts[0].point, ForceMode2D.Impulse); }

            if (c.gameObject.GetComponent<Transform>().position.x > GetComponent<Transform>().position.x) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(force, 0), c.contacts[0].point, ForceMode2D.Impulse); }
            else if (c.gameObject.GetComponent<Transform>().position.x < GetComponent<Transform>().position.x) { c.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(-force, 0), c.contacts[0].point, ForceMode2D.Impulse); }
        }
    }
}
