/*
 * Makes this object's UI image opaque at start, then fades it out over two seconds before
 * shrinking it to zero scale. Setting deathFade fades it back in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingImage : MonoBehaviour
{
    public bool fadeAway;
    public bool deathFade;
    public Image image;
    public float speed = 0.01f;
    public static Color color1 = new Color(26f/255f, 165f/255f, 221f/255f, 1);
    public static Color color2 = new Color(0.102f, 0.647f, 0.867f, 1);
    public static Color color3 = new Color(0.2412414f, 0.748f, 0.7132353f, 1);

    // Start is called before the first frame update
    public void Start()
    {
        fadeAway = false;
        deathFade = false;
        image = gameObject.GetComponent<Image>();
        Color c = image.color;
        c.a = 1;
        image.color = c;
        StartCoroutine(Fade());
    }

    public IEnumerator Fade()
    {
        fadeAway = true;
        yield return new WaitForSeconds(2f);
        gameObject.GetComponent<RectTransform>().localScale = Vector3.zero;
        fadeAway = false;
    }

    // Update is called once per frame
    public void Update()
    {
        if(fadeAway)
        {
            // Alpha falls by speed*60 per second. The default 0.01 gives 0.6 per second, so it
            // reaches zero after about 1.7 of the 2 seconds.
            image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - speed*60 * Time.deltaTime);
        }
        if(deathFade)
        {
            // Fading in overrides fading out, at seven times the rate (4.2 per second by default).
            fadeAway = false;
            image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a + speed*7*60*Time.deltaTime);


        }
    }
}
