/*
 * Makes an object hop up from its starting local position and drop back, endlessly. Jump eases the
 * local y toward originalPosition.y plus jumpHeight over 30 steps and pauses on desktop. It then
 * eases toward local y 0 over 30 more steps, snaps back to originalPosition, waits one real second
 * and restarts itself through JumpAgain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MoleJumper : MonoBehaviour
{
    public Transform t;
    public Vector3 originalPosition;
    public static float jumpHeight = 0.25f;
    public static float jumpSpeed = 0.4f;
    public static float fallSpeed = 0.4f;

    public void Start()
    {
        t = gameObject.GetComponent<Transform>();
        originalPosition = t.localPosition;

        StartCoroutine(Jump());
    }

    public IEnumerator Jump()
    {
        for (int i = 0; i < 30; i++)
        {
            if (Application.isMobilePlatform)
            {
                t.localPosition = new Vector3(t.localPosition.x, Mathf.Lerp(t.localPosition.y, originalPosition.y + jumpHeight, jumpSpeed * 40f * Time.deltaTime), t.localPosition.z);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                // On desktop each step covers jumpSpeed / 5 = 0.08 of the remaining gap, so 30
                // steps close about 92% of it. On mobile the fraction is 16 * Time.deltaTime,
                // about 0.27 at 60 frames per second.
                t.localPosition = new Vector3(t.localPosition.x, Mathf.Lerp(t.localPosition.y, originalPosition.y + jumpHeight, jumpSpeed / 5f), t.localPosition.z);
                yield return new WaitForSeconds(0.001f);
            }
        }

        if (!Application.isMobilePlatform)
            yield return new WaitForSecondsRealtime(0.7f);

        for (int i = 0; i < 30; i++)
        {
            if (Application.isMobilePlatform)
            {
                t.localPosition = new Vector3(t.localPosition.x, Mathf.Lerp(t.localPosition.y, 0f, fallSpeed * 40f * Time.deltaTime), t.localPosition.z);
                yield return new WaitForEndOfFrame();
            }
            else
            {
                t.localPosition = new Vector3(t.localPosition.x, Mathf.Lerp(t.localPosition.y, 0f, fallSpeed / 5f), t.localPosition.z);
                yield return new WaitForSeconds(0.001f);
            }
        }

        // The snap removes what the easing left over, since neither 30-step loop reaches its
        // target exactly.
        t.localPosition = originalPosition;

        yield return new WaitForSecondsRealtime(1f);
        JumpAgain();
    }

    public void JumpAgain()
    {
        StartCoroutine(Jump());
    }
}
