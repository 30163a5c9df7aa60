/*
 * Tints this object's sprite by world when it starts, then removes itself. The second character of
 * the active scene name picks one of the nine inspector colors, so a scene like "W3L5" gets
 * world3Color. Any other character leaves the sprite's current color in place. Alpha is then
 * overridden either way: 0.15 when an object named "Main Floor" exists, 0.2155 otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FogScript : MonoBehaviour
{
    public Color world1Color, world2Color, world3Color, world4Color
                    , world5Color, world6Color, world7Color, world8Color
                    , world9Color;

	public void Start()
	{
        var spriteRender = gameObject.GetComponent<SpriteRenderer>();

        // Indexing [1] needs a scene name at least two characters long; a shorter name throws
        // here.
        switch (SceneManager.GetActiveScene().name[1])
        {
            case '1':
                spriteRender.color = world1Color;
                break;
            case '2':
                spriteRender.color = world2Color;
                break;
            case '3':
                spriteRender.color = world3Color;
                break;
            case '4':
                spriteRender.color = world4Color;
                break;
            case '5':
                spriteRender.color = world5Color;
                break;
            case '6':
                spriteRender.color = world6Color;
                break;
            case '7':
                spriteRender.color = world7Color;
                break;
            case '8':
                spriteRender.color = world8Color;
                break;
            case '9':
                spriteRender.color = world9Color;
                break;
        }

        var spriteColor = spriteRender.color;

        /*
         * Check if the level is in a overworld theme.
		 *
         * If it isn't, set the alpha to make the background
         * slightly more visible
         */
        if (GameObject.Find("Main Floor"))
        {
            spriteColor.a = 0.15f;
            spriteRender.color = spriteColor;
        }
		else {
			spriteColor.a = 0.2155f;
            spriteRender.color = spriteColor;
		}

		// Only this component is destroyed, so the sprite keeps its tint after the script is gone.
		Destroy (this);
	}
}
