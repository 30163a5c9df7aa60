/*
 * On start, removes its GameObject on mobile when destroyOnMobile is set, or in the editor when
 * the static editorTest flag is also set, then removes this component.
 */
using UnityEngine;

public class GuideText : MonoBehaviour
{

    public bool destroyOnMobile;
    public static bool editorTest;
    // Use this for initialization
    public void Start()
    {

        if (destroyOnMobile && Application.isMobilePlatform)
        {
            Destroy(this.gameObject);
        }

        if (editorTest == true && Application.isEditor && destroyOnMobile)
        {
            Destroy(this.gameObject);
        }

        Destroy(this);

    }
}
