/*
 * Once the player first enters this object's trigger, raises the red channel of the camera named
 * "Metaball Camera" by 0.001 per step over 300 steps, 0.3 in total; the changed flag stops later
 * entries from starting another ramp.
 */
using System.Collections;
using UnityEngine;

public class BackgroundColorChanger : MonoBehaviour
{
    public Camera metaballCamera;
    public bool changed;

    // Use this for initialization
    public void Start()
    {
        metaballCamera = GameObject.Find("Metaball Camera").GetComponent<Camera>();
    }

    public void OnTriggerEnter2D(Collider2D t)
    {
        if (t.gameObject.tag == "Player" && !changed)
        {
            changed = true;
            StartCoroutine(ChangeBackground());
        }
    }

    public IEnumerator ChangeBackground()
    {
        for (int i = 0; i < 300; i++)
        {
            metaballCamera.backgroundColor = new Color(metaballCamera.backgroundColor.r + 0.001f, metaballCamera.backgroundColor.g, metaballCamera.backgroundColor.b, metaballCamera.backgroundColor.a);
            // Each wait lasts at least 0.01 s but cannot end before the next frame, so the ramp
            // takes about 3 s or longer.
            yield return new WaitForSeconds(0.01f);
        }
    }
}
