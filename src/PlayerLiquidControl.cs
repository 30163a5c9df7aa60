/*
 * Drives a soft body made of nine rigidbodies named "Liquid 0" to "Liquid 8" through three states:
 * normal, liquid and steam. Start caches the bodies, face, tail and ears by name, scatters eight
 * bodies with small outward impulses, sets the face alpha per scene and starts ColorLerper on a
 * 0.01 s repeat. The public flags goLeft, goRight, isLiquid and isSteam are read every frame.
 * FixedUpdate turns them into forces, while Update swaps collider radius, joint distance, speed
 * and collision mode, with liquidAllowed and steamAllowed keeping the two states apart. LerpColors
 * sets the target that ColorLerper fades toward, and the static color fields are shared by all
 * instances.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerLiquidControl : MonoBehaviour
{
    public bool liquidAllowed = true;
    public bool steamAllowed = true;
    public bool bodyslamAllowed;
    public bool movementAllowed = true;
    public bool goLeft;
    public bool goRight;
    public bool isLiquid;
    public bool isSteam;
    public bool playSFX;

    public GameObject player;
    public GameObject tail;
    public GameObject leftEar;
    public GameObject rightEar;
    public GameObject face;
    public GameObject canvas;

    public GameObject liquid0;
    public GameObject liquid1;
    public GameObject liquid2;
    public GameObject liquid3;
    public GameObject liquid4;
    public GameObject liquid5;
    public GameObject liquid6;
    public GameObject liquid7;
    public GameObject liquid8;

    public SpriteRenderer liquid0Sprite;
    public SpriteRenderer liquid1Sprite;
    public SpriteRenderer liquid2Sprite;
    public SpriteRenderer liquid3Sprite;
    public SpriteRenderer liquid4Sprite;
    public SpriteRenderer liquid5Sprite;
    public SpriteRenderer liquid6Sprite;
    public SpriteRenderer liquid7Sprite;
    public SpriteRenderer liquid8Sprite;
    public SpriteRenderer faceSprite;
    public SpriteRenderer tailSprite;
    public SpriteRenderer leftEarSprite;
    public SpriteRenderer rightEarSprite;
    public Transform tailTransform;
    public Transform leftEarTransform;
    public Transform rightEarTransform;

    public AudioSource playerAudio;

    public SpriteRenderer sprite;
    public CircleCollider2D objectCollider;
    public DistanceJoint2D joint;

    public Rigidbody2D liquid0RB;
    public Rigidbody2D liquid1RB;
    public Rigidbody2D liquid2RB;
    public Rigidbody2D liquid3RB;
    public Rigidbody2D liquid4RB;
    public Rigidbody2D liquid5RB;
    public Rigidbody2D liquid6RB;
    public Rigidbody2D liquid7RB;
    public Rigidbody2D liquid8RB;
    public Rigidbody2D rb;

    /// <summary>
    /// Joint distances per state, set by Update: 0.2 normal, 0.5 liquid, 0.35 steam.
    /// </summary>
    public static float defaultDistance = 0.2f;
    public static float liquidDistance = 0.5f;
    public static float steamDistance = 0.35f;

    /// <summary>
    /// Collider radius is 3.0 normally and 0.9 in liquid; steam leaves the radius unchanged.
    /// </summary>
    public static float defaultRadius = 3.0f;
    public static float liquidRadius = 0.9f;

    /// <summary>
    /// Current horizontal force. Update, ColorLerper and ResetSpeed write it, and FixedUpdate reads
    /// it.
    /// </summary>
    public float speed = 2f;
    public static float defaultSpeed = 2.0f;
    public static float liquidSpeed = 5.5f;
    public static float steamSpeed = 0.25f;
    public static float correctionDivider = 2.0f;
    public static float extraGravity = 0.5f;
    public static float rotationSpeed = 2.0f;
    public static float liquidPower = 2.0f;
    public static float steamPower = 2.5f;
    public static bool useMetaballs = true;
    public static bool useDetailSprites = false;
    public SpriteRenderer colorLerper;
    /// <summary>
    /// Static flags shared by every instance, and every instance's Awake resets them to false.
    /// </summary>
    public static bool damageAnimationPlaying;
    public static bool liquidLerpingInProgress;
    /// <summary>
    /// The target held before the latest LerpColors call on "Liquid 0"; ColorLerper uses it to
    /// choose the slow fade back from steam.
    /// </summary>
    public static Color previousColor;
    public Color colorToLerpTo;
    /// <summary>
    /// 1 grows the tail and ears back and 0 shrinks them to zero; LerpColors sets it.
    /// </summary>
    public int scaleFeatures = 1;
    public static Color defaultColor;
    public Color steamColor;
    public Color steamMetaColor;
    public Color liquidColor;
    public Color liquidMetaColor;
    public static float colorFadeTime = 0.4f;
    public AudioClip waterAudio1;
    public AudioClip waterAudio2;
    public AudioClip waterAudio3;
    public AudioClip waterAudio4;
    public AudioClip waterAudio5;
    public AudioClip waterAudio6;
    public AudioClip waterAudio7;
    public AudioClip steamAudio;
    /// <summary>
    /// Holds the integer from 1 to 7 drawn to pick the liquid sound.
    /// </summary>
    public float playSFXnum;

    public void Awake()
    {
        // Every instance's Awake overwrites these statics, so defaultColor ends up as the color of
        // whichever SpriteRenderer's Awake ran last.
        defaultColor = GetComponent<SpriteRenderer>().color;
        previousColor = defaultColor;
        damageAnimationPlaying = false;
        liquidLerpingInProgress = false;
    }

    public void Start()
    {
        // Find returns null for a missing name, and the GetComponent calls below would then throw,
        // so every one of these names must exist in the scene.
        player = GameObject.Find("Player");
        tail = GameObject.Find("Tail");
        leftEar = GameObject.Find("Ear Left");
        rightEar = GameObject.Find("Ear Right");
        face = GameObject.Find("Face");
        canvas = GameObject.Find("Canvas");

        liquid0 = GameObject.Find("Liquid 0");
        liquid1 = GameObject.Find("Liquid 1");
        liquid2 = GameObject.Find("Liquid 2");
        liquid3 = GameObject.Find("Liquid 3");
        liquid4 = GameObject.Find("Liquid 4");
        liquid5 = GameObject.Find("Liquid 5");
        liquid6 = GameObject.Find("Liquid 6");
        liquid7 = GameObject.Find("Liquid 7");
        liquid8 = GameObject.Find("Liquid 8");

        sprite = gameObject.GetComponent<SpriteRenderer>();
        objectCollider = gameObject.GetComponent<CircleCollider2D>();
        joint = gameObject.GetComponent<DistanceJoint2D>();
        faceSprite = face.GetComponent<SpriteRenderer>();
        tailSprite = tail.GetComponent<SpriteRenderer>();
        leftEarSprite = leftEar.GetComponent<SpriteRenderer>();
        rightEarSprite = rightEar.GetComponent<SpriteRenderer>();
        tailTransform = tail.GetComponent<Transform>();
        leftEarTransform = leftEar.GetComponent<Transform>();
        rightEarTransform = rightEar.GetComponent<Transform>();
        colorLerper = GameObject.Find("Color Lerper").GetComponent<SpriteRenderer>();

        playerAudio = player.GetComponent<AudioSource>();

        liquid0RB = liquid0.GetComponent<Rigidbody2D>();
        liquid1RB = liquid1.GetComponent<Rigidbody2D>();
        liquid2RB = liquid2.GetComponent<Rigidbody2D>();
        liquid3RB = liquid3.GetComponent<Rigidbody2D>();
        liquid4RB = liquid4.GetComponent<Rigidbody2D>();
        liquid5RB = liquid5.GetComponent<Rigidbody2D>();
        liquid6RB = liquid6.GetComponent<Rigidbody2D>();
        liquid7RB = liquid7.GetComponent<Rigidbody2D>();
        liquid8RB = liquid8.GetComponent<Rigidbody2D>();
        rb = gameObject.GetComponent<Rigidbody2D>();

        speed = defaultSpeed;

        // Impulses of 0.1 push liquids 0 to 7 out in eight directions (both sides, up, down and
        // the four diagonals); Liquid 8 gets none.
        liquid0RB.AddForce(new Vector2(0.1f, 0), ForceMode2D.Impulse);
        liquid1RB.AddForce(new Vector2(-0.1f, 0), ForceMode2D.Impulse);

        liquid2RB.AddForce(new Vector2(0, 0.1f), ForceMode2D.Impulse);
        liquid3RB.AddForce(new Vector2(0, -0.1f), ForceMode2D.Impulse);

        liquid4RB.AddForce(new Vector2(0.1f, 0.1f), ForceMode2D.Impulse);
        liquid5RB.AddForce(new Vector2(0.1f, -0.1f), ForceMode2D.Impulse);

        liquid6RB.AddForce(new Vector2(-0.1f, 0.1f), ForceMode2D.Impulse);
        liquid7RB.AddForce(new Vector2(-0.1f, -0.1f), ForceMode2D.Impulse);

        // Face alpha by scene: W9L2 gives 0.9 and each following W9 level 0.1 less, down to 0.2 at
        // W9L9. The scenes listed last hide the face with 0, and any other scene keeps its alpha.
        switch (SceneManager.GetActiveScene().name)
        {
            case "W9L2":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.9f);
                break;
            case "W9L3":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.8f);
                break;
            case "W9L4":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.7f);
                break;
            case "W9L5":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.6f);
                break;
            case "W9L6":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.5f);
                break;
            case "W9L7":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.4f);
                break;
            case "W9L8":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.3f);
                break;
            case "W9L9":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0.2f);
                break;
            case "W9L10":
            case "LP2L1":
            case "LP2L2":
            case "LP2L3":
            case "LP2L4":
            case "LP2L5":
            case "LP2L6":
            case "LP2L7":
            case "LP2L8":
            case "LP2L9":
            case "LP2L10":
                faceSprite.color = new Color(faceSprite.color.r, faceSprite.color.g, faceSprite.color.b, 0f);
                break;
            default:
                break;
        }

        // ColorLerper first runs after 0.01 s and then every 0.01 s. LerpColors sets its first
        // target to the default color, with the features growing.
        InvokeRepeating("ColorLerper", 0.01f, 0.01f);
        LerpColors(defaultColor, 1);
    }

    /// <summary>
    /// Restores speed at once, skipping ColorLerper's gradual ramp.
    /// </summary>
    public void ResetSpeed()
    {
        speed = defaultSpeed;
    }

    public void FixedUpdate()
    {
        // Applied on every physics step, even when movement is not allowed.
        rb.AddForce(new Vector2(0, -extraGravity), ForceMode2D.Force);

        if (movementAllowed == true)
        {
            // Both flags may be set at once, and then the two forces cancel.
            if (goLeft == true)
            {
                rb.AddForce(new Vector2(-speed, 0), ForceMode2D.Force);
            }

            if (goRight == true)
            {
                rb.AddForce(new Vector2(speed, 0), ForceMode2D.Force);
            }

            if (steamAllowed == true)
            {
                // Steam lift of 2.5 against the extra gravity of 0.5 leaves a net 2.0 upward, on
                // top of the engine's own gravity.
                if (isSteam == true)
                {
                    rb.AddForce(new Vector2(0, steamPower), ForceMode2D.Force);
                }
            }
        }
    }

    public void Update()
    {
        // The liquid block runs before the steam block. Whichever state is entered first clears
        // the other's allowed flag and blocks it until it ends.
        if (movementAllowed == true)
        {
            if (liquidAllowed == true)
            {
                if (isLiquid == true)
                {
                    // Continuous detection is used only while liquid, where speed rises to 5.5 and
                    // the radius shrinks to 0.9.
                    liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
                    liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Continuous;

                    // Only the "Liquid 0" instance plays sound. A clip starts only when the
                    // player's source is idle, and playSFX then stays false until the liquid state
                    // ends.
                    if (this.gameObject.name == "Liquid 0")
                    {
                        if (playSFX == true)
                        {
                            if (playerAudio.isPlaying == false)
                            {
                                // The int overload excludes the maximum, so the draw is 1 to 7,
                                // one value per clip, and the default case is never taken.
                                playSFXnum = Random.Range(1, 8);

                                switch (playSFXnum)
                                {
                                    case 1:
                                        playerAudio.clip = waterAudio1;
                                        break;
                                    case 2:
                                        playerAudio.clip = waterAudio2;
                                        break;
                                    case 3:
                                        playerAudio.clip = waterAudio3;
                                        break;
                                    case 4:
                                        playerAudio.clip = waterAudio4;
                                        break;
                                    case 5:
                                        playerAudio.clip = waterAudio5;
                                        break;
                                    case 6:
                                        playerAudio.clip = waterAudio6;
                                        break;
                                    case 7:
                                        playerAudio.clip = waterAudio7;
                                        break;
                                    default:
                                        break;
                                }

                                playerAudio.Play();
                                playSFX = false;
                            }
                        }
                    }

                    // Blocks steam for as long as the liquid state lasts. Speed is not restored
                    // here when liquid ends; ColorLerper or ResetSpeed restores it.
                    steamAllowed = false;
                    speed = liquidSpeed;
                    objectCollider.radius = liquidRadius;
                    joint.distance = liquidDistance;

                    // Gives one downward impulse of 2.0, to this body alone, on each entry into
                    // liquid; the normal state re-arms the flag.
                    if (bodyslamAllowed == true)
                    {
                        rb.AddForce(new Vector2(0, -liquidPower), ForceMode2D.Impulse);
                        bodyslamAllowed = false;
                    }
                }
                else
                {
                    liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                    liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;

                    // Runs every frame in the normal state, re-enabling steam and re-arming the
                    // sound and the bodyslam for the next liquid entry.
                    steamAllowed = true;

                    playSFX = true;

                    objectCollider.radius = defaultRadius;
                    joint.distance = defaultDistance;
                    bodyslamAllowed = true;
                }
            }
            else
            {
                // Reached while steam holds liquidAllowed false.
                liquid0RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid1RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid2RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid3RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid4RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid5RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid6RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid7RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                liquid8RB.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
            }

            if (steamAllowed == true)
            {
                if (isSteam == true)
                {
                    // The steam sound has no isPlaying check, so it cuts off any clip that is
                    // still playing.
                    if (this.gameObject.name == "Liquid 0")
                    {
                        if (playSFX == true)
                        {
                            playerAudio.clip = steamAudio;
                            playerAudio.Play();
                            playSFX = false;
                        }
                    }

                    // Steam sets speed to 0.25 and joint distance to 0.35 but leaves the collider
                    // radius as it was.
                    liquidAllowed = false;
                    speed = steamSpeed;
                    joint.distance = steamDistance;
                }
                else
                {
                    // Runs every frame outside steam. Once steam ends, liquidAllowed is back, so
                    // liquid can start from the next frame.
                    liquidAllowed = true;
                    objectCollider.radius = defaultRadius;
                    joint.distance = defaultDistance;
                    bodyslamAllowed = true;
                }
            }
        }
    }

    /// <summary>
    /// Runs on the 0.01 s repeat. It fades the color lerper's material toward colorToLerpTo, copies
    /// the result to this sprite, grows or shrinks the tail and ears, and ramps speed back to
    /// default after steam. Each Lerp factor uses Time.deltaTime: with colorFadeTime 0.4 and a
    /// deltaTime of 0.02, the base fade closes 0.8% of the gap per call.
    /// </summary>
    public virtual void ColorLerper()
    {
        // Unity's object check makes the call do nothing while the Color Lerper object is missing
        // or destroyed.
        if (colorLerper)
        {
            if (damageAnimationPlaying == false)
            {
                if (scaleFeatures == 0)
                {
                    // scaleFeatures 0 shrinks the tail and ears a step per call. Once tail x drops
                    // to 0.015 or below, the next block snaps all three to zero.
                    if (tailTransform.localScale.x > 0.015f)
                    {
                        // The factor 0.4 × 2.5 × deltaTime equals deltaTime, so at 0.02 each call
                        // removes 2% of the remaining scale.
                        tailTransform.localScale = Vector3.Lerp(tailTransform.localScale, new Vector3(0f, 0f, 0f), colorFadeTime * 2.5f * Time.deltaTime);
                        leftEarTransform.localScale = Vector3.Lerp(leftEarTransform.localScale, new Vector3(0f, 0f, 0f), colorFadeTime * 2.5f * Time.deltaTime);
                        rightEarTransform.localScale = Vector3.Lerp(rightEarTransform.localScale, new Vector3(0f, 0f, 0f), colorFadeTime * 2.5f * Time.deltaTime);
                    }
                }

                if (scaleFeatures == 0 && tailTransform.localScale.x <= 0.015f)
                {
                    tailTransform.localScale = new Vector3(0f, 0f, 0f);
                    leftEarTransform.localScale = new Vector3(0f, 0f, 0f);
                    rightEarTransform.localScale = new Vector3(0f, 0f, 0f);
                }

                // Returning to the default after steam uses the slowest fade (0.4 / 25 = 0.016 ×
                // deltaTime), and speed climbs by 0.02 per call. From steamSpeed 0.25 it takes 88
                // calls to pass 2.0, and the next call clamps it back.
                if (previousColor == steamMetaColor && colorToLerpTo == defaultColor)
                {
                    colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime / 25f * Time.deltaTime));
                    sprite.color = (useMetaballs) ? colorLerper.material.color : colorLerper.material.color;
                    if (speed < defaultSpeed)
                    {
                        speed += 0.02f;
                    }
                    else if (speed > defaultSpeed)
                    {
                        speed = defaultSpeed;
                    }
                }
                else if (colorToLerpTo == defaultColor && useMetaballs == false)
                {
                    colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime / 25f * Time.deltaTime));
                    sprite.color = (useMetaballs) ? colorLerper.material.color : colorLerper.material.color;
                    if (speed < defaultSpeed)
                    {
                        speed += 0.02f;
                    }
                    else if (speed > defaultSpeed)
                    {
                        speed = defaultSpeed;
                    }
                }
                else if (colorToLerpTo == steamMetaColor)
                {
                    colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * 2f * Time.deltaTime));
                    sprite.color = (useMetaballs) ? colorLerper.material.color : steamColor;
                }
                else
                {
                    colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * Time.deltaTime));
                    sprite.color = (useMetaballs) ? colorLerper.material.color : colorToLerpTo;

                    // A default target snaps speed; any other target in this branch only ramps
                    // speed up.
                    if (colorToLerpTo == defaultColor)
                    {
                        speed = defaultSpeed;
                    }
                    else if (speed < defaultSpeed)
                    {
                        speed += 0.02f;
                    }
                }

                // While features grow, once the material's blue is within 0.3 below the target's,
                // the color gets a second lerp step this call. The tail then scales toward 0.4 and
                // the ears toward (22, 22, 1). Example: a target blue of 0.9 needs material blue
                // above 0.6, and a target blue under 0.3 puts the threshold below zero.
                if (scaleFeatures == 1 && colorLerper.material.color.b > colorToLerpTo.b - 0.3f)
                {
                    colorLerper.material.SetColor("_Color", Color.Lerp(colorLerper.material.color, colorToLerpTo, colorFadeTime * 2f * Time.deltaTime));
                    sprite.color = colorLerper.material.color;
                    tailTransform.localScale = Vector3.Lerp(tailTransform.localScale, new Vector3(0.4f, 0.4f, 0.4f), colorFadeTime * 2f * Time.deltaTime);
                    leftEarTransform.localScale = Vector3.Lerp(leftEarTransform.localScale, new Vector3(22f, 22f, 1f), colorFadeTime * 2f * Time.deltaTime);
                    rightEarTransform.localScale = Vector3.Lerp(rightEarTransform.localScale, new Vector3(22f, 22f, 1f), colorFadeTime * 2f * Time.deltaTime);
                }

                // Tail and ears are set back to white on every call, whatever the fade.
                tailSprite.color = Color.white;
                leftEarSprite.color = Color.white;
                rightEarSprite.color = Color.white;
            }
            else
            {
                // During the damage animation the color is left alone and only speed is handled.
                // Here the ramp is scaled by deltaTime: at 0.02 it adds 0.0004 per call instead of
                // 0.02.
                if (previousColor == steamMetaColor || (previousColor == steamColor && colorToLerpTo == defaultColor))
                {
                    if (speed < defaultSpeed)
                    {
                        speed += 0.02f * Time.deltaTime;
                    }
                }
                else if (colorToLerpTo != steamMetaColor && colorToLerpTo == defaultColor)
                {
                    speed = defaultSpeed;
                }
            }
        }
    }

    /// <summary>
    /// Sets the fade target and feature scaling that ColorLerper reads. Only the "Liquid 0"
    /// instance stores its old target in the static previousColor, so every instance's steam-return
    /// check follows Liquid 0's history. Example: Liquid 0 targets steamMetaColor, then
    /// LerpColors(defaultColor, 1) leaves previousColor at steamMetaColor, which selects the slow
    /// fade.
    /// </summary>
    public void LerpColors(Color givenColorToLerpTo, int givenScaleFeatures)
    {
        if (this.gameObject.name == "Liquid 0")
        {
            previousColor = colorToLerpTo;
        }

        colorToLerpTo = givenColorToLerpTo;
        scaleFeatures = givenScaleFeatures;
    }

    /// <summary>
    /// Zeroes the horizontal velocity of all nine bodies and keeps their vertical velocity. The
    /// check skips the work while liquid0RB is unassigned or destroyed; the other eight bodies are
    /// not checked.
    /// </summary>
    public void StopLeft()
    {
        if (liquid0RB)
        {
            liquid0RB.linearVelocity = new Vector2(0, liquid0RB.linearVelocity.y);
            liquid1RB.linearVelocity = new Vector2(0, liquid1RB.linearVelocity.y);
            liquid2RB.linearVelocity = new Vector2(0, liquid2RB.linearVelocity.y);
            liquid3RB.linearVelocity = new Vector2(0, liquid3RB.linearVelocity.y);
            liquid4RB.linearVelocity = new Vector2(0, liquid4RB.linearVelocity.y);
            liquid5RB.linearVelocity = new Vector2(0, liquid5RB.linearVelocity.y);
            liquid6RB.linearVelocity = new Vector2(0, liquid6RB.linearVelocity.y);
            liquid7RB.linearVelocity = new Vector2(0, liquid7RB.linearVelocity.y);
            liquid8RB.linearVelocity = new Vector2(0, liquid8RB.linearVelocity.y);
        }
    }

    /// <summary>
    /// Does the same as StopLeft; both clear horizontal motion whatever its direction.
    /// </summary>
    public void StopRight()
    {
        if (liquid0RB)
        {
            liquid0RB.linearVelocity = new Vector2(0, liquid0RB.linearVelocity.y);
            liquid1RB.linearVelocity = new Vector2(0, liquid1RB.linearVelocity.y);
            liquid2RB.linearVelocity = new Vector2(0, liquid2RB.linearVelocity.y);
            liquid3RB.linearVelocity = new Vector2(0, liquid3RB.linearVelocity.y);
            liquid4RB.linearVelocity = new Vector2(0, liquid4RB.linearVelocity.y);
            liquid5RB.linearVelocity = new Vector2(0, liquid5RB.linearVelocity.y);
            liquid6RB.linearVelocity = new Vector2(0, liquid6RB.linearVelocity.y);
            liquid7RB.linearVelocity = new Vector2(0, liquid7RB.linearVelocity.y);
            liquid8RB.linearVelocity = new Vector2(0, liquid8RB.linearVelocity.y);
        }
    }

    /// <summary>
    /// Sets climbAllowed on the PlayerJump of each of the nine bodies, which lets PlayerJump's
    /// FixedUpdate apply climb impulses while climbing is set. Every liquid object must carry
    /// PlayerJump, or this throws.
    /// </summary>
    public void EnableClimb()
    {
        liquid0.GetComponent<PlayerJump>().climbAllowed = true;
        liquid1.GetComponent<PlayerJump>().climbAllowed = true;
        liquid2.GetComponent<PlayerJump>().climbAllowed = true;
        liquid3.GetComponent<PlayerJump>().climbAllowed = true;
        liquid4.GetComponent<PlayerJump>().climbAllowed = true;
        liquid5.GetComponent<PlayerJump>().climbAllowed = true;
        liquid6.GetComponent<PlayerJump>().climbAllowed = true;
        liquid7.GetComponent<PlayerJump>().climbAllowed = true;
        liquid8.GetComponent<PlayerJump>().climbAllowed = true;
    }

    /// <summary>
    /// Turns climbing off for all nine bodies; their climbing flags stay as they are.
    /// </summary>
    public void DisableClimb()
    {
        liquid0.GetComponent<PlayerJump>().climbAllowed = false;
        liquid1.GetComponent<PlayerJump>().climbAllowed = false;
        liquid2.GetComponent<PlayerJump>().climbAllowed = false;
        liquid3.GetComponent<PlayerJump>().climbAllowed = false;
        liquid4.GetComponent<PlayerJump>().climbAllowed = false;
        liquid5.GetComponent<PlayerJump>().climbAllowed = false;
        liquid6.GetComponent<PlayerJump>().climbAllowed = false;
        liquid7.GetComponent<PlayerJump>().climbAllowed = false;
        liquid8.GetComponent<PlayerJump>().climbAllowed = false;
    }
}
