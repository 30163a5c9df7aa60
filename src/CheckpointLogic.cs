/*
 * When the player enters this trigger, it puts named objects of the active scene back to fixed
 * placements chosen by the scene's name. Scenes that are not listed do nothing. The objects are
 * looked up with GameObject.Find on every entry. Each named object must exist in its scene, or the
 * Find returns null and the next access throws.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckpointLogic : MonoBehaviour
{
    public void OnTriggerEnter2D(Collider2D t)
    {
        if (!t.gameObject.CompareTag("Player")) return;
        // The exact scene name picks the case, so a renamed scene silently falls to the empty
        // default.
        switch (SceneManager.GetActiveScene().name)
        {
            case "W2L7":
                GameObject.Find("Edge Cup Horisontal").transform.position = new Vector3(82.14f, 33.39f, 0);
                break;
            case "W3L7":
                GameObject.Find("Edge Cup Horisontal").transform.position = new Vector3(28.64f, 58.19f, 0);
                break;
            case "W7L10":
                // Four vertical cubes and one horizontal cube are placed on a rising line, from x
                // 26.8 up to 58.65.
                GameObject.Find("Edge Cube Vertical 1").transform.position = new Vector3(26.81634f, 10.82906f, 0);
                GameObject.Find("Edge Cube Vertical 2").transform.position = new Vector3(34.9f, 12.2f, 0);
                GameObject.Find("Edge Cube Vertical 3").transform.position = new Vector3(42.9f, 14.7f, 0);
                GameObject.Find("Edge Cube Vertical 4").transform.position = new Vector3(50.68f, 17.62f, 0);
                GameObject.Find("Edge Cube Horisontal").transform.position = new Vector3(58.65f, 20, 0);
                break;
            case "W3L4":
                // Sets the z rotation of each turning floor to 122 degrees.
                GameObject.Find("Turning Floor 1").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("Turning Floor 1").transform.rotation.x, GameObject.Find("Turning Floor 1").transform.rotation.y, 122));
                GameObject.Find("Turning Floor 2").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("Turning Floor 2").transform.rotation.x, GameObject.Find("Turning Floor 2").transform.rotation.y, 122));
                GameObject.Find("Turning Floor 3").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("Turning Floor 3").transform.rotation.x, GameObject.Find("Turning Floor 3").transform.rotation.y, 122));
                break;
            case "W9L4":
                GameObject.Find("Small Circle").transform.position = new Vector3(-12.13f, 9.662445f, 0);
                GameObject.Find("Medium Circle").transform.position = new Vector3(7.278979f, 10.79994f, 0);
                // Zeroing the velocity after moving each circle stops it from keeping the motion
                // it had before it was moved back.
                GameObject.Find("Small Circle").GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
                GameObject.Find("Medium Circle").GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
                break;
            default:
                break;
        }
    }
}
