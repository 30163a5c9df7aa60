/*
 * Clamps this UI element's world-space y position to at most 1000 on every frame.
 */
using UnityEngine;

public class LevelList : MonoBehaviour
{
    public void Update()
    {
        if(GetComponent<RectTransform>().position.y > 1000)
        {
            GetComponent<RectTransform>().position = new Vector3(GetComponent<RectTransform>().position.x, 1000, GetComponent<RectTransform>().position.z);
        }
    }
}
