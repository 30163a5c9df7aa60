/*
 * Sets the tint of this object's SpriteRenderer and ParticleSystem from the name of the active
 * scene, so every object with this component in a level shares one palette colour. Start reads the
 * scene name once. A string switch sorts level names into groups, and each group copies one of the
 * static Color fields onto whichever of the two components the object has. The fields are static,
 * so every instance shares them, and changing one at runtime affects every later Start call in any
 * scene. Because of ExecuteInEditMode, Start also runs in the editor, so the tint shows without
 * entering Play mode.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]  
public class ColorChanger : MonoBehaviour
{

    /// <summary>
    /// Dividing 0-255 channel values by 255 puts them in the 0-1 float range that Color expects, so
    /// 26/255 gives about 0.102. The fields are static, so Unity does not serialize them and they
    /// do not appear in the inspector.
    /// </summary>
    public static Color dynamicColor1 = new Color(26f / 255, 165f / 255, 221f / 255); //W1 L1-L10
    /// <summary>
    /// Each Particle field is a near-copy of its partner colour. Start reads only
    /// dynamicColorBlehParticle, for LP2L9; for every other group, particles get the same colour as
    /// the sprite.
    /// </summary>
    public static Color dynamicColor1Particle = new Color(0.1020608f, 0.6471588f, 0.8667667f);
    public static Color dynamicColor2 = new Color(0.2412414f, 0.748f, 0.7132353f); //W2 L1-L10
    public static Color dynamicColor2Particle = new Color(0.2413414f, 0.7481f, 0.7133353f);
    public static Color dynamicColor3 = new Color(0.07f, 0.794f, 0.345f); //W3 L1-L10
    public static Color dynamicColor3Particle = new Color(0.0701f, 0.7941f, 0.3451f);
    public static Color dynamicColor4 = new Color(0.383f, 0.853f, 0.201f); //W4 L1-L10
    public static Color dynamicColor4Particle = new Color(0.3831f, 0.8531f, 0.2011f);
    public static Color dynamicColor5 = new Color(0.527f, 0.33f, 0.735f); //W5 L1-L10
    public static Color dynamicColor5Particle = new Color(0.5271f, 0.3301f, 0.7351f);
    public static Color dynamicColor6 = new Color(0.875f, 0.29f, 0.29f); //W6 L1-L10
    public static Color dynamicColor6Particle = new Color(0.2901f, 0.2901f, 0.2901f);
    public static Color dynamicColor7 = new Color(0.941f, 0.443f, 0.277f); //W7 L1-L10
    public static Color dynamicColor7Particle = new Color(0.9411f, 0.4431f, 0.2771f);
    public static Color dynamicColor8 = new Color(0.528f, 0.779f, 0.287f); //W8 L1-L10
    public static Color dynamicColor8Particle = new Color(0.5281f, 0.7791f, 0.2871f);
    public static Color dynamicColor9 = new Color(0.1f, 0.1f, 0.1f); //W9 L1-L10
    public static Color dynamicColor9Particle = new Color(0.1001f, 0.1001f, 0.1001f); 
    /// <summary>
    /// The LP1 colour covers thirty levels rather than ten, matching the LP1L1 to LP1L30 cases
    /// below.
    /// </summary>
    public static Color dynamicColorLP1 = new Color(1f, 0.517f, 0f); //LP1 L1-L30
    public static Color dynamicColorLP1Particle = new Color(0.0001f, 0.0001f, 0.0001f);
    /// <summary>
    /// Only the LP2L9 case uses the Bleh pair, with the plain colour on the sprite and the Particle
    /// variant on the particle system.
    /// </summary>
    public static Color dynamicColorBleh = new Color(0.2f, 0.2f, 0.2f);
    public static Color dynamicColorBlehParticle = new Color(0.2001f, 0.2001f, 0.2001f);
    // Start is called before the first frame update
    public void Start()
    {
        // The name is read only when Start runs. An object that survives a scene load keeps the
        // colour of the scene where it started.
        string levelName;
        levelName = SceneManager.GetActiveScene().name;
        // Matching is exact and case-sensitive. For example, the scene "W3L7" lands in the third
        // group and gets (0.07, 0.794, 0.345), while "w3l7" falls to default and changes nothing.
        switch (levelName)
        {
            case "W1L1":
            case "W1L2":
            case "W1L3":
            case "W1L4":
            case "W1L5":
            case "W1L6":
            case "W1L7":
            case "W1L8":
            case "W1L9":
            case "W1L10":
            // LP2L1 to LP2L8 each borrow the colour of the world with the same number, so LP2L4 is
            // tinted with dynamicColor4.
            case "LP2L1":

                // A Unity component converts to false when it is missing, so an object with
                // neither component is skipped. An object with both components gets both tinted.
                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor1;
                }

                if (GetComponent<ParticleSystem>())
                {
                    // startColor applies to particles emitted after this point. Particles already
                    // alive keep their colour.
                    GetComponent<ParticleSystem>().startColor = dynamicColor1;
                }

                break;

            case "W2L1":
            case "W2L2":
            case "W2L3":
            case "W2L4":
            case "W2L5":
            case "W2L6":
            case "W2L7":
            case "W2L8":
            case "W2L9":
            case "W2L10":
            case "LP2L2":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor2;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor2;
                }

                break;

            case "W3L1":
            case "W3L2":
            case "W3L3":
            case "W3L4":
            case "W3L5":
            case "W3L6":
            case "W3L7":
            case "W3L8":
            case "W3L9":
            case "W3L10":
            case "LP2L3":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor3;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor3;
                }

                break;

            case "W4L1":
            case "W4L2":
            case "W4L3":
            case "W4L4":
            case "W4L5":
            case "W4L6":
            case "W4L7":
            case "W4L8":
            case "W4L9":
            case "W4L10":
            case "LP2L4":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor4;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor4;
                }

                break;

            case "W5L1":
            case "W5L2":
            case "W5L3":
            case "W5L4":
            case "W5L5":
            case "W5L6":
            case "W5L7":
            case "W5L8":
            case "W5L9":
            case "W5L10":
            case "LP2L5":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor5;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor5;
                }

                break;

            case "W6L1":
            case "W6L2":
            case "W6L3":
            case "W6L4":
            case "W6L5":
            case "W6L6":
            case "W6L7":
            case "W6L8":
            case "W6L9":
            case "W6L10":
            case "LP2L6":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor6;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor6;
                }

                break;

            case "W7L1":
            case "W7L2":
            case "W7L3":
            case "W7L4":
            case "W7L5":
            case "W7L6":
            case "W7L7":
            case "W7L8":
            case "W7L9":
            case "W7L10":
            case "LP2L7":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor7;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor7;
                }

                break;

            case "W8L1":
            case "W8L2":
            case "W8L3":
            case "W8L4":
            case "W8L5":
            case "W8L6":
            case "W8L7":
            case "W8L8":
            case "W8L9":
            case "W8L10":
            case "LP2L8":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor8;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor8;
                }

                break;

            case "W9L1":
            case "W9L2":
            case "W9L3":
            case "W9L4":
            case "W9L5":
            case "W9L6":
            case "W9L7":
            case "W9L8":
            case "W9L9":
            // World 9 has no LP2 level in its group. LP2L9 goes to its own case with the Bleh
            // colours instead.
            case "W9L10":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColor9;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColor9;
                }

                break;
            
            // All thirty LP1 levels share dynamicColorLP1 on both the sprite and the particles.
            case "LP1L1":
            case "LP1L2":
            case "LP1L3":
            case "LP1L4":
            case "LP1L5":
            case "LP1L6":
            case "LP1L7":
            case "LP1L8":
            case "LP1L9":
            case "LP1L10":
            case "LP1L11":
            case "LP1L12":
            case "LP1L13":
            case "LP1L14":
            case "LP1L15":
            case "LP1L16":
            case "LP1L17":
            case "LP1L18":
            case "LP1L19":
            case "LP1L20":
            case "LP1L21":
            case "LP1L22":
            case "LP1L23":
            case "LP1L24":
            case "LP1L25":
            case "LP1L26":
            case "LP1L27":
            case "LP1L28":
            case "LP1L29":
            case "LP1L30":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColorLP1;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColorLP1;
                }

                break;

            // This is the only case that gives the particle system a different colour field from
            // the sprite.
            case "LP2L9":

                if (GetComponent<SpriteRenderer>())
                {
                    GetComponent<SpriteRenderer>().color = dynamicColorBleh;
                }

                if (GetComponent<ParticleSystem>())
                {
                    GetComponent<ParticleSystem>().startColor = dynamicColorBlehParticle;
                }

                break;

            // Any scene name not listed here, including menus, leaves the colours the object
            // already had, such as those set on the prefab or in the inspector.
            default:

                break;
        }
    }
}
