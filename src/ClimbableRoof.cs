/*
 * While the player touches this roof, the player's speed is set to slowedDownSpeed and
 * PlayerCollisionControl's raycast checks are switched off on every contact step. On entry, nine
 * liquid bodies get an upward nudge and uc's LiquidButtonUp is called. On exit, a coroutine pushes
 * Liquid 0 upward ten times and then turns raycasts back on, while FixedUpdate eases defaultSpeed
 * back to 2. Start must run before any collision, because it fills the rigidbody and uc fields
 * those handlers use.
 */
using System.Collections;
using UnityEngine;

public class ClimbableRoof : MonoBehaviour
{
    /// <summary>
    /// Static and shared by all roofs: the speed every roof gives the player on entry.
    /// </summary>
    public static float slowedDownSpeed = 1;
    /// <summary>
    /// Set on exit, and cleared once the speed reaches 2 or when the player enters any roof.
    /// </summary>
    public bool lerpToNormalSpeed;

    public UniversalControls uc;

    public GameObject liquid0;
    public GameObject liquid1;
    public GameObject liquid2;
    public GameObject liquid3;
    public GameObject liquid4;
    public GameObject liquid5;
    public GameObject liquid6;
    public GameObject liquid7;
    public GameObject liquid8;

    public Rigidbody2D liquid0RB;
    public Rigidbody2D liquid1RB;
    public Rigidbody2D liquid2RB;
    public Rigidbody2D liquid3RB;
    public Rigidbody2D liquid4RB;
    public Rigidbody2D liquid5RB;
    public Rigidbody2D liquid6RB;
    public Rigidbody2D liquid7RB;
    public Rigidbody2D liquid8RB;

    public void Start()
    {
        // Needs objects named exactly "Liquid 0" to "Liquid 8". If one is missing, Find returns
        // null and the GetComponent lines below throw.
        liquid0 = GameObject.Find("Liquid 0");
        liquid1 = GameObject.Find("Liquid 1");
        liquid2 = GameObject.Find("Liquid 2");
        liquid3 = GameObject.Find("Liquid 3");
        liquid4 = GameObject.Find("Liquid 4");
        liquid5 = GameObject.Find("Liquid 5");
        liquid6 = GameObject.Find("Liquid 6");
        liquid7 = GameObject.Find("Liquid 7");
        liquid8 = GameObject.Find("Liquid 8");

        liquid0RB = liquid0.GetComponent<Rigidbody2D>();
        liquid1RB = GameObject.Find("Liquid 1").GetComponent<Rigidbody2D>();
        liquid2RB = GameObject.Find("Liquid 2").GetComponent<Rigidbody2D>();
        liquid3RB = GameObject.Find("Liquid 3").GetComponent<Rigidbody2D>();
        liquid4RB = GameObject.Find("Liquid 4").GetComponent<Rigidbody2D>();
        liquid5RB = GameObject.Find("Liquid 5").GetComponent<Rigidbody2D>();
        liquid6RB = GameObject.Find("Liquid 6").GetComponent<Rigidbody2D>();
        liquid7RB = GameObject.Find("Liquid 7").GetComponent<Rigidbody2D>();
        liquid8RB = GameObject.Find("Liquid 8").GetComponent<Rigidbody2D>();

        // Needs an object named Canvas that carries UniversalControls.
        uc = GameObject.Find("Canvas").GetComponent<UniversalControls>();
    }

    public void OnDisable()
    {
        // Disabling the component stops its coroutines, so the reset at the end of
        // ApplyForceDelayed would never run. Restoring the flag here keeps raycasts from staying
        // off.
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
        PlayerCollisionControl.checkRaycasts = true;
    }

    public void FixedUpdate()
    {
        if (lerpToNormalSpeed)
        {
            // Runs once per physics step and moves 0.3% of the remaining gap towards 2. From 1 the
            // first step gives 1.003, and each later step closes less, so within 0.001 it snaps to 2.
            PlayerLiquidControl.defaultSpeed = Mathf.Lerp(PlayerLiquidControl.defaultSpeed, 2f, 0.003f);
            if (PlayerLiquidControl.defaultSpeed > 1.999f) { PlayerLiquidControl.defaultSpeed = 2f; lerpToNormalSpeed = false; }
        }
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            // With ForceMode2D.Force, this is applied in a single physics step, so each liquid
            // body gets only a brief upward push of (0, 3).
            liquid0RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid1RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid2RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid3RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid4RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid5RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid6RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid7RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            liquid8RB.AddForce(new Vector2(0, 3), ForceMode2D.Force);
            uc.LiquidButtonUp();
            // Entering sets the slowed speed and stops any easing still running from an earlier
            // exit, this roof's or another's.
            PlayerLiquidControl.defaultSpeed = slowedDownSpeed;
            foreach (ClimbableRoof roof in FindObjectsOfType<ClimbableRoof>()) { roof.lerpToNormalSpeed = false; }
        }
    }

    public void OnCollisionStay2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            // Stay fires every physics step during contact, so raycasts stay off for the whole
            // touch. Only ApplyForceDelayed or OnDisable turns them back on.
            PlayerCollisionControl.checkRaycasts = false;
        }
    }

    public void OnCollisionExit2D(Collision2D c)
    {
        if (c.gameObject.CompareTag("Player"))
        {
            // A new coroutine starts on every exit, so quick repeated exits run several at once,
            // each adding its own pushes.
            StartCoroutine(ApplyForceDelayed());
            lerpToNormalSpeed = true;
        }
    }

    /// <summary>
    /// WaitForSeconds resumes on a frame, so the ten waits of 0.01 s take at least about 0.1 s, and
    /// longer at low frame rates. Raycasts come back on only after the last push.
    /// </summary>
    public IEnumerator ApplyForceDelayed()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            liquid0RB.AddForce(new Vector2(0, 5), ForceMode2D.Force);
        }
        PlayerCollisionControl.checkRaycasts = true;
    }
}
