/*
 * Plays scripted cutscenes from a trigger zone, and each one grants or takes away the steam,
 * switch or summon ability depending on the active scene. When a Player-tagged collider enters,
 * OnTriggerEnter2D picks one coroutine by scene name. Each coroutine calls StartCinematic to hide
 * the UI, freeze the body and turn off the player's forms, then sets playerMoveToPosition and
 * movePlayer, which FixedUpdate eases toward on every physics step. After timed waits it restores
 * UI and movement, changes UniversalControls flags, removes the trigger collider and fades the
 * music back up. playingCinematic stops a second run from starting while one is in progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class Cinematic : MonoBehaviour {
	/// <summary>
	/// Each coroutine sets this true and clears it near its end, and OnTriggerEnter2D starts a
	/// coroutine only while it is false.
	/// </summary>
	public bool playingCinematic;
	/// <summary>
	/// Read by FixedUpdate on every physics step, and while true, "Liquid 0" is pulled toward
	/// playerMoveToPosition.
	/// </summary>
	public bool movePlayer;
	public Vector3 playerMoveToPosition;
	/// <summary>
	/// Static, so all instances share it, and it is the Lerp fraction per physics step. With 0.01
	/// each step covers 1% of the gap that remains, so at a 0.02 s fixed step the 4 s first phase
	/// is 200 steps and covers about 87% of the distance (1 − 0.99^200 ≈ 0.866).
	/// </summary>
	public static float playerMoveSpeed = 0.01f;
	public bool moveCompanion;
	public Vector3 companionMoveToPosition;
	public static float companionMoveSpeed = 0.01f;
	/// <summary>
	/// Length of the second, holding phase of each cutscene. CompanionCinematic splits it into 3 s
	/// plus 14 − 3 = 11 s.
	/// </summary>
	public static float stayPutSeconds = 14f;
	/// <summary>
	/// Set only at the end of CompanionCinematic. That coroutine does not destroy the component, so
	/// once set, Update keeps the flag in force for as long as the object lives.
	/// </summary>
	public bool spamSwitchAllowed;
	public GameObject canvas;

	public void Start() {
		// Looks up the object named "Canvas" once at start, and the methods below look it up again
		// by name when they need it.
		canvas = GameObject.Find("Canvas");
	}
	
	public void Update() {
		// Reasserts switchAllowed every frame, so it overrides any other code that sets it false
		// later in the same scene.
		if (spamSwitchAllowed) {
			UniversalControls.switchAllowed = true;
		}
	}
	
	/// <summary>
	/// Lerp with a fixed fraction moves a set share of the remaining distance, so the approach
	/// slows down and never lands exactly on the target. Both objects are found by name on every
	/// step and must exist while their flag is true.
	/// </summary>
	public void FixedUpdate () {
		if (movePlayer) {
			GameObject.Find("Liquid 0").GetComponent<Transform>().position = Vector3.Lerp(GameObject.Find("Liquid 0").GetComponent<Transform>().position, playerMoveToPosition, playerMoveSpeed);
		}
		if (moveCompanion) {
			GameObject.Find("Companion").GetComponent<Transform>().position = Vector3.Lerp(GameObject.Find("Companion").GetComponent<Transform>().position, companionMoveToPosition, companionMoveSpeed);
		}
	}
	
	public void OnTriggerEnter2D(Collider2D c) {
		// Only the Player tag counts, and the scene name chooses the cutscene. In any scene not
		// listed here, entering the trigger does nothing.
		if (c.gameObject.CompareTag("Player")) {
			if (SceneManager.GetActiveScene().name == "W2L1") {
				if (playingCinematic == false) {
					StartCoroutine(SteamCinematic());
				}
			}
			else if (SceneManager.GetActiveScene().name == "W4L1") {
				if (playingCinematic == false) {
					StartCoroutine(CompanionCinematic());
				}
			}
			else if (SceneManager.GetActiveScene().name == "W6L1") {
				if (playingCinematic == false) {
					StartCoroutine(SummonCinematic());
				}
			}
			else if (SceneManager.GetActiveScene().name == "W7L1") {
				if (playingCinematic == false) {
					StartCoroutine(RemoveSteamCinematic());
				}
			}
			else if (SceneManager.GetActiveScene().name == "W8L1") {
				if (playingCinematic == false) {
					StartCoroutine(RemoveCompanionCinematic());
				}
			}
			else if (SceneManager.GetActiveScene().name == "W9L1") {
				if (playingCinematic == false) {
					StartCoroutine(RemoveSummonCinematic());
				}
			}
		}
	}
	
	/// <summary>
	/// Clears isLiquid and isSteam on the nine objects "Liquid 0" to "Liquid 8". GameObject.Find
	/// returns null for missing or inactive objects, so all nine must be active in the scene for
	/// this method to finish.
	/// </summary>
	public void DisableMovement() {
		GameObject.Find("Liquid 0").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 1").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 2").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 3").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 4").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 5").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 6").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 7").GetComponent<PlayerLiquidControl>().isLiquid = false;
		GameObject.Find("Liquid 8").GetComponent<PlayerLiquidControl>().isLiquid = false;
		
		GameObject.Find("Liquid 0").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 1").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 2").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 3").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 4").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 5").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 6").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 7").GetComponent<PlayerLiquidControl>().isSteam = false;
		GameObject.Find("Liquid 8").GetComponent<PlayerLiquidControl>().isSteam = false;
	}
	
	/// <summary>
	/// Sets movementAllowed, liquidAllowed and steamAllowed on the same nine objects. These are
	/// different fields from the ones DisableMovement clears, so isLiquid and isSteam stay false
	/// after a cutscene.
	/// </summary>
	public void EnableMovement() {
		GameObject.Find("Liquid 0").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 1").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 2").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 3").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 4").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 5").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 6").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 7").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		GameObject.Find("Liquid 8").GetComponent<PlayerLiquidControl>().movementAllowed = true;
		
		GameObject.Find("Liquid 0").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 1").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 2").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 3").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 4").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 5").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 6").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 7").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		GameObject.Find("Liquid 8").GetComponent<PlayerLiquidControl>().liquidAllowed = true;
		
		GameObject.Find("Liquid 0").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 1").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 2").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 3").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 4").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 5").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 6").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 7").GetComponent<PlayerLiquidControl>().steamAllowed = true;
		GameObject.Find("Liquid 8").GetComponent<PlayerLiquidControl>().steamAllowed = true;
	}
	
	/// <summary>
	/// Shared setup for every cutscene. "Controls" is optional and checked first, while "Canvas",
	/// "Health", "Cinematic Edges" and "Liquid 0" must exist. Scaling a RectTransform to zero hides
	/// it without deactivating it.
	/// </summary>
	public void StartCinematic() {
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.zero;
		}
		// Ends any input in progress before switch and summon are turned off, so a held control
		// does not carry on into the cutscene.
		GameObject.Find("Canvas").GetComponent<UniversalControls>().ForceInputEnd();
		UniversalControls.switchAllowed = false;
		UniversalControls.summonAllowed = false;
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Appear");
		// FreezeAll stops physics from moving the body, while FixedUpdate still moves it by
		// setting the transform directly.
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		DisableMovement();
		StartCoroutine(PlayMusic());
	}
	
	/// <summary>
	/// Runs up to 101 steps (i from 0 to 100 inclusive), lowering MusicControl.volume by 0.01 each
	/// time, which is 1.01 in total. WaitForSeconds lasts at least one frame, so the real fade time
	/// depends on frame rate. If no "Music(Clone)" exists, the loop breaks at once.
	/// </summary>
	public IEnumerator PlayMusic() {
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume - 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		// Plays this object's own AudioSource after the fade, or right away when there is no music
		// object.
		gameObject.GetComponent<AudioSource>().Play();
	}
	
	//steam
	public IEnumerator SteamCinematic() {
		// Steam grant: 4 s toward (82.57, 3), then a new target up at y 7.6 held for
		// stayPutSeconds, then a 1 s exit, about 19 s before the music fade.
		StartCinematic();
		playingCinematic = true;
		
		playerMoveToPosition = new Vector3(82.57f, 3f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		
		// movePlayer stays true, so the Lerp simply turns toward the new target from wherever the
		// first phase left the player.
		playerMoveToPosition = new Vector3(82.57f, 7.6f, 0f);
		yield return new WaitForSeconds(stayPutSeconds);
		movePlayer = false;
		
		//end code
		EnableMovement();
		
		// Swapping FreezeAll for FreezeRotation lets physics move the body again while it still
		// stays upright.
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		// Waits for the edges animation to finish before the HUD comes back.
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		UniversalControls.steamAllowed = true;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().EnableSteamButton();
		playingCinematic = false;
		// Removing the trigger collider is what stops a second run, because playingCinematic was
		// cleared on the line before.
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		// Mirrors PlayMusic, raising the volume by 0.01 per step for up to 101 steps.
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		// Removes only this component, and the GameObject and its AudioSource remain.
		Destroy(this);
	}
	
	//companion
	public IEnumerator CompanionCinematic() {
		// Here the flag is set before StartCinematic, and the collider is disabled at once instead
		// of only at the end.
		playingCinematic = true;
		StartCinematic();
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		
		playerMoveToPosition = new Vector3(65.26f, -7f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		// The player stops wherever the 4 s Lerp left them, and then the companion moves toward
		// (72, −7).
		movePlayer = false;
		
		companionMoveToPosition = new Vector3(72f, -7f, 0f);
		moveCompanion = true;
		yield return new WaitForSeconds(3f);
		
		// The two waits add up to stayPutSeconds, 3 + 11 = 14 s, with the companion moving the
		// whole time.
		yield return new WaitForSeconds(stayPutSeconds-3f);
		
		moveCompanion = false;
		
		//end code
		EnableMovement();
		
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		UniversalControls.switchAllowed = true;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().EnableSwitchButton();
		playingCinematic = false;
		// There is no Destroy(this) at the end, so this flag keeps Update forcing switchAllowed
		// on.
		spamSwitchAllowed = true;
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
	}
	
	public IEnumerator SummonCinematic() {
		playingCinematic = true;
		StartCinematic();
		// Switch is held off for the cutscene after StartCinematic, the same as in the other
		// cutscenes.
		UniversalControls.switchAllowed = false;
		
		playerMoveToPosition = new Vector3(22f, -4.55f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		
		// Second phase target is at y 0.5, held for stayPutSeconds before control returns.
		playerMoveToPosition = new Vector3(22f, 0.5f, 0f);
		yield return new WaitForSeconds(stayPutSeconds);
		movePlayer = false;
		
		//end code
		EnableMovement();
		
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		// Grants summon and shows its button after the HUD is restored.
		UniversalControls.summonAllowed = true;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().EnableSummonButton();
		playingCinematic = false;
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		Destroy(this);
	}
	
	
	//steam
	public IEnumerator RemoveSteamCinematic() {
		// Same timing as the steam grant, with targets at y 62.79 and then 69.16, but it ends by
		// taking steam away.
		StartCinematic();
		playingCinematic = true;
		
		playerMoveToPosition = new Vector3(83f, 62.79f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		
		playerMoveToPosition = new Vector3(83f, 69.16f, 0f);
		yield return new WaitForSeconds(stayPutSeconds);
		movePlayer = false;
		
		//end code
		EnableMovement();
		
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		// AbilitiesCheck runs before steamAllowed is cleared and the steam button is turned off,
		// so it sees the flag as it was before removal.
		GameObject.Find("Canvas").GetComponent<UniversalControls>().AbilitiesCheck();
		UniversalControls.steamAllowed = false;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableSteamButton();
		playingCinematic = false;
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		Destroy(this);
	}
	
	//companion
	public IEnumerator RemoveCompanionCinematic() {
		StartCinematic();
		playingCinematic = true;
		
		playerMoveToPosition = new Vector3(141.3f, 4.45f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		
		playerMoveToPosition = new Vector3(141.3f, 9.4f, 0f);
		yield return new WaitForSeconds(stayPutSeconds);
		movePlayer = false;
		
		//end code
		EnableMovement();
		
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		GameObject.Find("Canvas").GetComponent<UniversalControls>().AbilitiesCheck();
		// Switch stays off after this cutscene, because here it is cleared instead of restored and
		// its button is turned off.
		UniversalControls.switchAllowed = false;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableSwitchButton();
		playingCinematic = false;
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		Destroy(this);
	}
	
	public IEnumerator RemoveSummonCinematic() {
		// Summon removal, targets at y 34.28 and then 40.6.
		StartCinematic();
		playingCinematic = true;
		
		playerMoveToPosition = new Vector3(137f, 34.28f, 0f);
		movePlayer = true;
		yield return new WaitForSeconds(4f);
		
		playerMoveToPosition = new Vector3(137f, 40.6f, 0f);
		yield return new WaitForSeconds(stayPutSeconds);
		movePlayer = false;
		
		//end code
		EnableMovement();
		
		GameObject.Find("Liquid 0").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
		GameObject.Find("Cinematic Edges").GetComponent<Animation>().Play("Cinematic Edges Disappear");
		yield return new WaitForSeconds(1f);
		if (GameObject.Find("Controls")) {
			GameObject.Find("Controls").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = Vector3.one;
		}
		GameObject.Find("Health").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
		GameObject.Find("Canvas").GetComponent<UniversalControls>().AbilitiesCheck();
		// Summon is turned off and its button disabled, after AbilitiesCheck has run.
		UniversalControls.summonAllowed = false;
		GameObject.Find("Canvas").GetComponent<UniversalControls>().DisableSummonButton();
		playingCinematic = false;
		Destroy(gameObject.GetComponent<BoxCollider2D>());
		for (float i = 0f; i <= 100f; i += 1f) {
			if (GameObject.Find("Music(Clone)")) {
				GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().volume + 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			else {
				break;
			}
		}
		Destroy(this);
	}
}
