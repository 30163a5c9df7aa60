/*
 * One copy of this component sits on each of the nine "Liquid N" objects. Start looks up shared
 * references by name and takes its id from its own name. Collisions and triggers send damage to
 * the player's PlayerHealth: some only while vulnerable, and lava, Z Block and Firewall always for
 * 100. Update casts three rays every frame to set this liquid's slot in
 * UniversalControls.takeJumpCommand. It also sets the climbAllowed flag on all nine PlayerJump
 * components, so the liquids overwrite each other's climb result, and whichever instance writes
 * later in the frame decides it.
 */
using UnityEngine;

public class PlayerCollisionControl : MonoBehaviour
{
    /// <summary>
    /// An object whose name matches none of the nine cases keeps id 0, and so writes the same jump
    /// slot as Liquid 0.
    /// </summary>
    public int id;
    /// <summary>
    /// All nine liquids must exist, because EnableClimb and DisableClimb reach into every one of
    /// them.
    /// </summary>
    public GameObject player, liquid0, liquid1, liquid2, liquid3, liquid4, liquid5, liquid6, liquid7, liquid8, canvas;

    /// <summary>
    /// Static and shared by all instances. When it is false, Update skips the rays and forces climb
    /// on every frame.
    /// </summary>
    public static bool checkRaycasts = true;
    /// <summary>
    /// Only colliders on these layers can stop the three rays.
    /// </summary>
    public LayerMask checkRayMask;

    public Transform debugDown, debugLeft, debugRight;


    // find where it is/which one it is
    public void Start()
    {
        // setting up references for the script
        canvas = GameObject.Find("Canvas");
        // Every instance repeats these lookups, so each holds its own copies of the same
        // references.
        player = GameObject.Find("Player");
        liquid0 = GameObject.Find("Liquid 0");
        liquid1 = GameObject.Find("Liquid 1");
        liquid2 = GameObject.Find("Liquid 2");
        liquid3 = GameObject.Find("Liquid 3");
        liquid4 = GameObject.Find("Liquid 4");
        liquid5 = GameObject.Find("Liquid 5");
        liquid6 = GameObject.Find("Liquid 6");
        liquid7 = GameObject.Find("Liquid 7");
        liquid8 = GameObject.Find("Liquid 8");

        // find which liquid it is
        #region This LiQuId
        switch (gameObject.name)
        {
            // id runs from 0 to 8 and picks this liquid's slot in takeJumpCommand.
            case "Liquid 0":
                id = 0;
                break;

            case "Liquid 1":
                id = 1;
                break;

            case "Liquid 2":
                id = 2;
                break;

            case "Liquid 3":
                id = 3;
                break;

            case "Liquid 4":
                id = 4;
                break;

            case "Liquid 5":
                id = 5;
                break;

            case "Liquid 6":
                id = 6;
                break;

            case "Liquid 7":
                id = 7;
                break;

            case "Liquid 8":
                id = 8;
                break;
        }
        #endregion
    }

    public void OnCollisionEnter2D(Collision2D c)
    {
        if (player.GetComponent<PlayerHealth>().vulnerable)
        {
            #region Enemy Stuff
            if (c.gameObject.CompareTag("Enemy"))
            {
                // Only the first contact is checked. A contact whose collider is tagged "Weak
                // Point" gives a jump instead of damage.
                if (!c.contacts[0].collider.gameObject.CompareTag("Weak Point"))
                {
                    player.GetComponent<PlayerHealth>().GetHit(1f);
                }
                else
                {
                    EnableJump();
                }
            }
            #endregion

            #region Spike Stuff
            // Spikes hurt through collisions only while Liquid 0 is liquid. The non-liquid case is
            // handled by the trigger in OnTriggerEnter2D.
            if (liquid0.GetComponent<PlayerLiquidControl>().isLiquid == true)
            {
                if (c.gameObject.CompareTag("Spike"))
                {
                    player.GetComponent<PlayerHealth>().GetHit(1f);
                }
            }
            #endregion

            #region Others
            // Explosion and Fire cost one hit each, and only while vulnerable.
            if (c.gameObject.CompareTag("Explosion"))
            {
                player.GetComponent<PlayerHealth>().GetHit(1f);
            }

            if (c.gameObject.CompareTag("Fire"))
            {
                player.GetComponent<PlayerHealth>().GetHit(1f);
            }

            if (c.gameObject.CompareTag("Falling Block"))
            {
                // A Falling Block deals 100, but unlike lava it respects vulnerability.
                player.GetComponent<PlayerHealth>().GetHit(100f);
            }
            #endregion
        }

        // These three hazards are checked outside the vulnerability gate, so they deal 100 even
        // while the player is invulnerable.
        if (c.gameObject.CompareTag("Lava"))
        {
            player.GetComponent<PlayerHealth>().GetHit(100f);
        }

		if (c.gameObject.CompareTag("Z Block"))
        {
			player.GetComponent<PlayerHealth>().GetHit(100f);
		}

        if (c.gameObject.CompareTag("Firewall"))
        {
            player.GetComponent<PlayerHealth>().GetHit(100f);
        }

        if (c.gameObject.name == "Black Hole")
        {
            // The Black Hole is matched by name, not tag. Any liquid can set inRadius here, but
            // only Liquid 0 clears it on exit.
            c.gameObject.GetComponent<BlackHole>().inRadius = true;
        }

		// Touching a Wall with no ObjectBreak component allows climbing straight away, without
		// waiting for the rays.
		if (c.gameObject.CompareTag("Wall") && !c.gameObject.GetComponent<ObjectBreak>()) {
			EnableClimb ();
		}
	}

    // Update is called once per frame
    public void Update()
    {
        if (checkRaycasts)
        {
            // raycasting to check if I can jump
            RaycastHit2D checkRayDown = Physics2D.Raycast(transform.position, -Vector2.up, 0.8f, checkRayMask);
            // The down ray reaches 0.8 units and the side rays 0.61. -Vector2.left points right.
            RaycastHit2D checkRayLeft = Physics2D.Raycast(transform.position, Vector2.left, 0.61f, checkRayMask);
            RaycastHit2D checkRayRight = Physics2D.Raycast(transform.position, -Vector2.left, 0.61f, checkRayMask);


            // A down hit with a tag other than Floor, Spike or Wall neither enables nor disables
            // the jump, so the previous value stays.
            if (checkRayDown.collider != null)
            {
                if (checkRayDown.transform.gameObject.CompareTag("Floor"))
                {
                    EnableJump();
                }

                if (checkRayDown.transform.gameObject.CompareTag("Spike"))
                {
                    EnableJump();
                }

                if (checkRayDown.transform.gameObject.CompareTag("Wall"))
                {
                    EnableJump();
                }
            }
            else
            {
                DisableJump();
            }

            // doing it again to make sure it's not false
            if (checkRayDown.collider == null && checkRayLeft.collider == null && checkRayRight.collider == null)
            {
                DisableJump();
            }



            // With neither side touching, climbing is cleared for all nine liquids and the side
            // checks are skipped. The jump result from above still stands.
            if (checkRayLeft.collider == null && checkRayRight.collider == null)
            {
                DisableClimb();
                return;
            }

            // left
            if (checkRayLeft.collider != null)
            {
                // A side ray that hits the same collider as the down ray is ignored, so a floor
                // clipped by both rays does not count as a wall to climb.
                if (checkRayLeft.collider != checkRayDown.collider)
                {
                    if (checkRayLeft.transform.gameObject.CompareTag("Wall"))
                    {
                        EnableClimb();
                        EnableJump();
                    }

                    if (checkRayLeft.transform.gameObject.CompareTag("Floor"))
                    {
                        EnableClimb();
                        EnableJump();
                    }
                }
            }

            // right
            if (checkRayRight.collider != null)
            {
                // Mirrors the left check, using the right ray.
                if (checkRayRight.collider != checkRayDown.collider)
                {
                    if (checkRayRight.transform.gameObject.CompareTag("Wall"))
                    {
                        EnableClimb();
                        EnableJump();
                    }

                    if (checkRayRight.transform.gameObject.CompareTag("Floor"))
                    {
                        EnableClimb();
                        EnableJump();
                    }
                }
            }
        }
        else
        {
            // With the rays off, the jump flags are left as they are and climbing stays on.
            EnableClimb();
        }
    }

	#region Checking spike in the water
	public void OnTriggerEnter2D (Collider2D c) {
		// Spikes hurt through this trigger only while Liquid 0 is not liquid and the player is
		// vulnerable.
		if (liquid0.GetComponent<PlayerLiquidControl>().isLiquid == false) {
			if (player.GetComponent<PlayerHealth>().vulnerable)
            {
				if (c.gameObject.CompareTag ("Spike")) {
					player.GetComponent<PlayerHealth>().GetHit(1f);
				}
			}
		}
	}
	#endregion

    public void OnCollisionExit2D (Collision2D c) {
        #region Fix gravity when blackhole
        // Only Liquid 0 resets the black hole, so other liquids leaving it do not clear inRadius.
        if (gameObject.name == "Liquid 0")
        {
            if (c.gameObject.name == "Black Hole")
            {
                c.gameObject.GetComponent<BlackHole>().inRadius = false;
            }
        }
		#endregion
    }

///////////////////////////////////SCRIPTING CONVENIENCE///////////////////////////////////

    public void EnableJump()
    {
        // Each liquid writes only its own slot, so the array needs valid indices 0 through 8.
        canvas.GetComponent<UniversalControls>().takeJumpCommand[id] = true;
    }

    public void DisableJump()
    {
        canvas.GetComponent<UniversalControls>().takeJumpCommand[id] = false;
    }

	// climb
	public void EnableClimb () {
        // Climbing is one shared state: any liquid that finds a wall enables it for all nine.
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
	
	public void DisableClimb () {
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
