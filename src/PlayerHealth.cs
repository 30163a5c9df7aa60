/*
 * Tracks the player's health, shows it as three heart icons, and runs the hit, death and respawn
 * sequences. Start looks up the heart images, the nine liquid pieces and their sprites, the lights
 * and the loading image by scene object name. FixedUpdate then fades each heart toward its full or
 * empty colours according to health. GetHit lowers health and either flashes the body red through
 * HitEffect or, at zero or below, calls DeathHitEffect and starts Death, which respawns at the
 * checkpoint or reloads the scene. The static flag PlayerLiquidControl.damageAnimationPlaying is
 * raised while these effects run and lowered when they end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class PlayerHealth : MonoBehaviour {
	
	/// <summary>
	/// Only the whole values 0 to 3 match a case in FixedUpdate. Fractional or negative health
	/// leaves the hearts at whatever colours they already had.
	/// </summary>
	public float health = 3; // Amount of health player has.

	/// <summary>
	/// Cleared by a survivable hit in GetHit and by a checkpoint respawn. It is set again when
	/// HitEffect finishes or when the respawn wait ends.
	/// </summary>
	public bool vulnerable = true;

	/// <summary>
	/// Guards the scene-reload paths in Death, so repeated fatal hits start only one reload.
	/// Nothing here sets it back to false.
	/// </summary>
	public bool dying = false;

	public static Color transparentColor = new Color(0f, 0f, 0f ,0f);

	public GameObject redLight;

	/// <summary>
	/// Lerp factor for each FixedUpdate step. Each step closes 10% of the remaining gap, so an
	/// alpha fading from 1 to 0 reads 0.9, then 0.81, and falls below 0.1 after 22 steps.
	/// </summary>
	public static float fadeSpeed = 0.1f;

	/// <summary>
	/// The full-heart target colours. They are static, so every PlayerHealth instance shares them,
	/// and the last Start to run sets them.
	/// </summary>
	public static Color healthBackgroundColor;
	public static Color healthFaceColor;

	/// <summary>
	/// Static heart references shared by all instances; each Start overwrites them with the objects
	/// it finds by name.
	/// </summary>
	public static Image health1Image;
	public static Image health1ImageFace;
	public static Image health2Image;
	public static Image health2ImageFace;
	public static Image health3Image;
	public static Image health3ImageFace;

	/// <summary>
	/// Sprite renderers of the nine liquid pieces. They turn red on hits and return to white on a
	/// checkpoint respawn.
	/// </summary>
	public SpriteRenderer liquid0S;
	public SpriteRenderer liquid1S;
	public SpriteRenderer liquid2S;
	public SpriteRenderer liquid3S;
	public SpriteRenderer liquid4S;
	public SpriteRenderer liquid5S;
	public SpriteRenderer liquid6S;
	public SpriteRenderer liquid7S;
	public SpriteRenderer liquid8S;
	public GameObject colorLerper;
	public SpriteRenderer tailS;
	public SpriteRenderer leftEarS;
	public SpriteRenderer rightEarS;
	/// <summary>
	/// meow1 to meow5 are chosen at random on a survivable hit; meow6 plays only on the
	/// scene-reloading death paths.
	/// </summary>
	public AudioClip meow1;
	public AudioClip meow2;
	public AudioClip meow3;
	public AudioClip meow4;
	public AudioClip meow5;
	public AudioClip meow6;

	public GameObject deathAnalytics;

	public UniversalControls universalControls;
	public GameObject loadingImage;

	/// <summary>
	/// Assigned in Start only if an object named Checkpoint exists at that time.
	/// </summary>
	public Transform checkpoint;

	/// <summary>
	/// The nine liquid piece objects. On respawn they are moved to the checkpoint and their
	/// velocities are reset.
	/// </summary>
	public GameObject l0;
	public GameObject l1;
	public GameObject l2;
	public GameObject l3;
	public GameObject l4;
	public GameObject l5;
	public GameObject l6;
	public GameObject l7;
	public GameObject l8;

	public void Start () 
	{
		universalControls = GameObject.Find ("Canvas").GetComponent<UniversalControls>();
		loadingImage = (GameObject.Find ("Loading Image"));
		if (GameObject.Find ("Checkpoint"))
		{
			checkpoint = GameObject.Find ("Checkpoint").transform; 
		}


		// Setting up the references.
		health1Image = GameObject.Find ("Health 1").GetComponent<Image> ();
		health1ImageFace = GameObject.Find ("Health 1 Face").GetComponent<Image> ();
		health2Image = GameObject.Find ("Health 2").GetComponent<Image> ();
		health2ImageFace = GameObject.Find ("Health 2 Face").GetComponent<Image> ();
		health3Image = GameObject.Find ("Health 3").GetComponent<Image> ();
		health3ImageFace = GameObject.Find ("Health 3 Face").GetComponent<Image> ();

		// Health 1's starting colours become the restore target for all three hearts.
		healthBackgroundColor = health1Image.color;
		healthFaceColor = health1ImageFace.color;

		l0 = GameObject.Find ("Liquid 0");
		l1 = GameObject.Find ("Liquid 1");
		l2 = GameObject.Find ("Liquid 2");
		l3 = GameObject.Find ("Liquid 3");
		l4 = GameObject.Find ("Liquid 4");
		l5 = GameObject.Find ("Liquid 5");
		l6 = GameObject.Find ("Liquid 6");
		l7 = GameObject.Find ("Liquid 7");
		l8 = GameObject.Find ("Liquid 8");

		liquid0S = GameObject.Find ("Liquid 0").GetComponent<SpriteRenderer>();
		liquid1S = GameObject.Find ("Liquid 1").GetComponent<SpriteRenderer>();
		liquid2S = GameObject.Find ("Liquid 2").GetComponent<SpriteRenderer>();
		liquid3S = GameObject.Find ("Liquid 3").GetComponent<SpriteRenderer>();
		liquid4S = GameObject.Find ("Liquid 4").GetComponent<SpriteRenderer>();
		liquid5S = GameObject.Find ("Liquid 5").GetComponent<SpriteRenderer>();
		liquid6S = GameObject.Find ("Liquid 6").GetComponent<SpriteRenderer>();
		liquid7S = GameObject.Find ("Liquid 7").GetComponent<SpriteRenderer>();
		liquid8S = GameObject.Find ("Liquid 8").GetComponent<SpriteRenderer>();
		colorLerper = GameObject.Find ("Color Lerper");
		tailS = GameObject.Find ("Tail").GetComponent<SpriteRenderer>();
		leftEarS = GameObject.Find ("Ear Left").GetComponent<SpriteRenderer>();
		rightEarS = GameObject.Find ("Ear Right").GetComponent<SpriteRenderer>();
		redLight = GameObject.Find ("2D-Radial Red");
		// The red light ends up inactive at its parent's origin and stays off until a hit enables
		// it.
		redLight.transform.localPosition = new Vector3 (1000f, 1000f, -1000f);
		redLight.transform.localPosition = new Vector3 (0,0,0);
		redLight.SetActive (false);


	}

	/// <summary>
	/// Waits until the end of the current frame and does nothing else.
	/// </summary>
	public IEnumerator RetriveLight() 
	{
		yield return new WaitForEndOfFrame ();
	}

	/// <summary>
	/// Runs every physics step. Each heart's background is lerped toward its full colour or
	/// transparent, and its face toward its full colour or gray. With health 2, heart 3 fades out
	/// while hearts 1 and 2 move back to full. When health rises again, a heart is restored
	/// gradually in the same way.
	/// </summary>
	public void FixedUpdate ()
	{
		switch (health) {

		case 0:

			health3Image.color = Color.Lerp (health3Image.color, transparentColor, fadeSpeed);
			health3ImageFace.color = Color.Lerp (health3ImageFace.color, Color.gray, fadeSpeed);

			health2Image.color = Color.Lerp (health2Image.color, transparentColor, fadeSpeed);
			health2ImageFace.color = Color.Lerp (health2ImageFace.color, Color.gray, fadeSpeed);

			health1Image.color = Color.Lerp (health1Image.color, transparentColor, fadeSpeed);
			health1ImageFace.color = Color.Lerp (health1ImageFace.color, Color.gray, fadeSpeed);



			break;
		case 1:
			health3Image.color = Color.Lerp (health3Image.color, transparentColor, fadeSpeed);
			health3ImageFace.color = Color.Lerp (health3ImageFace.color, Color.gray, fadeSpeed);

			health2Image.color = Color.Lerp (health2Image.color, transparentColor, fadeSpeed);
			health2ImageFace.color = Color.Lerp (health2ImageFace.color, Color.gray, fadeSpeed);

			health1Image.color = Color.Lerp (health1Image.color, healthBackgroundColor, fadeSpeed);
			health1ImageFace.color = Color.Lerp (health1ImageFace.color, healthFaceColor, fadeSpeed);


			break;
		case 2:
			health3Image.color = Color.Lerp (health3Image.color, transparentColor, fadeSpeed);
			health3ImageFace.color = Color.Lerp (health3ImageFace.color, Color.gray, fadeSpeed);

			health2Image.color = Color.Lerp (health2Image.color, healthBackgroundColor, fadeSpeed);
			health2ImageFace.color = Color.Lerp (health2ImageFace.color, healthFaceColor, fadeSpeed);

			health1Image.color = Color.Lerp (health1Image.color, healthBackgroundColor, fadeSpeed);
			health1ImageFace.color = Color.Lerp (health1ImageFace.color, healthFaceColor, fadeSpeed);

			break;
		case 3:

			health3Image.color = Color.Lerp (health3Image.color, healthBackgroundColor, fadeSpeed);
			health3ImageFace.color = Color.Lerp (health3ImageFace.color, healthFaceColor, fadeSpeed);

			health2Image.color = Color.Lerp (health2Image.color, healthBackgroundColor, fadeSpeed);
			health2ImageFace.color = Color.Lerp (health2ImageFace.color, healthFaceColor, fadeSpeed);

			health1Image.color = Color.Lerp (health1Image.color, healthBackgroundColor, fadeSpeed);
			health1ImageFace.color = Color.Lerp (health1ImageFace.color, healthFaceColor, fadeSpeed);

			break;
		}

	}

		
	/// <summary>
	/// Subtracts the damage first, then branches on what remains: above zero is a survivable hit,
	/// and zero or below is death. Zero damage at full health still plays a sound and the flash.
	/// GetHit itself does not read vulnerable.
	/// </summary>
	public void GetHit (float damage)
	{
		float random = 0;
		// Reduce the amount of health by the damage received.
		health -= damage;



			if (health > 0)
			{
				// With int arguments Random.Range excludes the maximum, so this yields 1 to 5 and
				// every case below can be reached.
				random = Random.Range (1,6);
				switch ((int)random)
				{
				case 1:
					// Play a random audio clip of the 5 hurt sounds.
					GetComponent<AudioSource>().clip = meow1;
					break;
				case 2:
					GetComponent<AudioSource>().clip = meow2;
					break;
				case 3:
					GetComponent<AudioSource>().clip = meow3;
					break;
				case 4:
					GetComponent<AudioSource>().clip = meow4;
					break;
				case 5:
					GetComponent<AudioSource>().clip = meow5;
					break;
				}
				GetComponent<AudioSource>().Play ();
				// Stays false until HitEffect finishes its three flashes, about 1.08 seconds
				// later.
				vulnerable = false;
				StartCoroutine (HitEffect());
				
			}
			else {
				// The red recolour happens at once, before the first step of Death. Each further
				// fatal hit repeats both calls.
				DeathHitEffect();
				StartCoroutine (Death ());
				}



	}

	public void DeathHitEffect()
	{
		// The red colours and the red light set here are not undone in this method. A checkpoint
		// respawn in Death restores them; otherwise they remain until the scene reloads.
		PlayerLiquidControl.damageAnimationPlaying = true;
		
		liquid0S.color = Color.red;
		liquid1S.color = Color.red;
		liquid2S.color = Color.red;
		liquid3S.color = Color.red;
		liquid4S.color = Color.red;
		liquid5S.color = Color.red;
		liquid6S.color = Color.red;
		liquid7S.color = Color.red;
		liquid8S.color = Color.red;
		tailS.color = Color.red;
		leftEarS.color = Color.red;
		rightEarS.color = Color.red;
		colorLerper.GetComponent<SpriteRenderer>().material.color = Color.red;
		// Moving the normal light far away and enabling the red one swaps the lighting without
		// deactivating the normal light.
		GameObject.Find ("2D-Radial Normal").transform.localPosition = new Vector3 (1000f, 1000f, -1000f);
		redLight.SetActive (true);
	}

	public IEnumerator HitEffect()
	{
		// Every part is later restored to the colour liquid0S had when the flash began, not to its
		// own earlier colour.
		Color startingColor = liquid0S.color;

		PlayerLiquidControl.damageAnimationPlaying = true;
		
		// Three cycles of 0.18 seconds red and then 0.18 seconds normal make 3 × 0.36 = 1.08
		// seconds before the flag is cleared and vulnerable returns to true.
		for (int i = 0; i < 3; i++){
		liquid0S.color = Color.red;
		liquid1S.color = Color.red;
		liquid2S.color = Color.red;
		liquid3S.color = Color.red;
		liquid4S.color = Color.red;
		liquid5S.color = Color.red;
		liquid6S.color = Color.red;
		liquid7S.color = Color.red;
		liquid8S.color = Color.red;
		tailS.color = Color.red;
		leftEarS.color = Color.red;
		rightEarS.color = Color.red;
		colorLerper.GetComponent<SpriteRenderer>().material.color = Color.red;
		GameObject.Find ("2D-Radial Normal").transform.localPosition = new Vector3 (1000f, 1000f, -1000f);
		redLight.SetActive (true);
		
		yield return new WaitForSeconds (0.18f);
		
		liquid0S.color = startingColor;
		liquid1S.color = startingColor;
		liquid2S.color = startingColor;
		liquid3S.color = startingColor;
		liquid4S.color = startingColor;
		liquid5S.color = startingColor;
		liquid6S.color = startingColor;
		liquid7S.color = startingColor;
		liquid8S.color = startingColor;
		tailS.color = startingColor;
		leftEarS.color = startingColor;
		rightEarS.color = startingColor;
		colorLerper.GetComponent<SpriteRenderer>().material.color = startingColor;
		GameObject.Find ("2D-Radial Normal").transform.localPosition = new Vector3 (0,0,0);
		redLight.SetActive (false);
		
		yield return new WaitForSeconds (0.18f);
			
		}

		PlayerLiquidControl.damageAnimationPlaying = false;
		vulnerable = true;
	}

	public IEnumerator Death()
	{
			// Every death, including a checkpoint respawn, clears the no-death achievement flag.
			AchievementManager.noDeaths = false;
			// There are three outcomes. If a checkpoint was reached and its object is found, the
			// player respawns there. If a checkpoint was reached but no Checkpoint object is
			// found, or no checkpoint was reached, the scene is reloaded.
			if (CheckPoint.checkpointGet) {
				if (GameObject.Find ("Checkpoint")) {
				// The loading image is shown at full size in opaque white with fadeAway set. After
				// the two-second wait it is hidden again by scaling it to zero.
				loadingImage.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);

				loadingImage.GetComponent<Image> ().color = new Color (1.0f, 1.0f, 1.0f, 1f);
				loadingImage.GetComponent<LoadingImage> ().fadeAway = true;
				loadingImage.GetComponent<LoadingImage> ().deathFade = false;

					l0.transform.position = checkpoint.transform.position;
					l1.transform.position = checkpoint.transform.position;
					l2.transform.position = checkpoint.transform.position;
					l3.transform.position = checkpoint.transform.position;
					l4.transform.position = checkpoint.transform.position;
					l5.transform.position = checkpoint.transform.position;
					l6.transform.position = checkpoint.transform.position;
					l7.transform.position = checkpoint.transform.position;
					l8.transform.position = checkpoint.transform.position;
					// All nine pieces are first stacked on the checkpoint. Then l0 is lifted 0.1
					// and l8 is shifted 0.1 to the right, so not every piece shares one point.
					l0.transform.position = new Vector3 (l0.transform.position.x, l0.transform.position.y + 0.1f, l0.transform.position.z);
					l8.transform.position = new Vector3 (l8.transform.position.x + 0.1f, l8.transform.position.y, l8.transform.position.z);

					// All velocities are cleared before l0 alone is given an upward speed of 1.
					l0.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l1.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l2.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l3.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l4.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l5.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l6.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l7.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;
					l8.GetComponent<Rigidbody2D>().linearVelocity = Vector3.zero;

					l0.GetComponent<Rigidbody2D>().linearVelocity = new Vector2 (l0.GetComponent<Rigidbody2D>().linearVelocity.x, l0.GetComponent<Rigidbody2D>().linearVelocity.y + (1f));

					l0.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l1.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l2.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l3.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l4.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l5.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l6.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l7.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l8.GetComponent<PlayerLiquidControl>().ResetSpeed();

					// Health returns to 3, so FixedUpdate fades all hearts back in, while
					// vulnerable stays false through the two-second wait below.
					vulnerable = false;
					health = 3;



					// Every part is set to white, which undoes the red from DeathHitEffect, and
					// the normal light is put back.
					liquid0S.color = Color.white;
					liquid1S.color = Color.white;
					liquid2S.color = Color.white;
					liquid3S.color = Color.white;
					liquid4S.color = Color.white;
					liquid5S.color = Color.white;
					liquid6S.color = Color.white;
					liquid7S.color = Color.white;
					liquid8S.color = Color.white;
					tailS.color = Color.white;
					leftEarS.color = Color.white;
					rightEarS.color = Color.white;
					colorLerper.GetComponent<SpriteRenderer>().material.color = Color.white;

					GameObject.Find ("2D-Radial Normal").transform.localPosition = new Vector3 (0,0,0);
					redLight.SetActive (false);

					PlayerLiquidControl.damageAnimationPlaying = false;
					yield return new WaitForSeconds (2.0f);


					loadingImage.GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
					vulnerable = true;
				} else 
				{
						// Because of dying, this path runs only once. It plays meow6, blocks input
						// through universalControls, waits one second, resets every piece's speed
						// and reloads the active scene by name.
						if (!dying) {
							dying = true;
						GetComponent<AudioSource>().clip = meow6; 
						GetComponent<AudioSource>().Play ();
						universalControls.controlAllowed = false;
						loadingImage.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
						// The image starts fully opaque black here, while the branch with no
						// checkpoint starts it at alpha 0.
						loadingImage.GetComponent<Image> ().color = new Color (0.0f, 0.0f, 0.0f, 1f);
						loadingImage.GetComponent<LoadingImage> ().fadeAway = false;
						loadingImage.GetComponent<LoadingImage> ().deathFade = true;
						yield return new WaitForSeconds (1.0f);
						PlayerLiquidControl.damageAnimationPlaying = false;
							l0.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l1.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l2.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l3.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l4.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l5.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l6.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l7.GetComponent<PlayerLiquidControl>().ResetSpeed();
							l8.GetComponent<PlayerLiquidControl>().ResetSpeed();
						SceneManager.LoadScene(SceneManager.GetActiveScene().name);

						}
				}
			} else {
				// Same reload sequence as the missing-checkpoint case, also guarded by dying so it
				// runs only once.
				if (!dying) {
					dying = true;
					GetComponent<AudioSource>().clip = meow6; 
					GetComponent<AudioSource>().Play ();
					universalControls.controlAllowed = false;
					loadingImage.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
					// Black with alpha 0, so the loading image starts invisible rather than
					// opaque.
					loadingImage.GetComponent<Image> ().color = new Color (0.0f, 0.0f, 0.0f, 0f);
					loadingImage.GetComponent<LoadingImage> ().fadeAway = false;
					loadingImage.GetComponent<LoadingImage> ().deathFade = true;
					yield return new WaitForSeconds (1.0f);
					PlayerLiquidControl.damageAnimationPlaying = false;
					l0.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l1.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l2.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l3.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l4.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l5.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l6.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l7.GetComponent<PlayerLiquidControl>().ResetSpeed();
					l8.GetComponent<PlayerLiquidControl>().ResetSpeed();
					SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				}
			}
	}

}
