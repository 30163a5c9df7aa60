/*
 * Runs the closing scene of the last level. Start hides the companion, and each frame Update keeps
 * the ending text lined up horizontally with liquid0. Touching the object named "Door" starts
 * FinalLevelSequence, while touching a Player-tagged object reloads the current scene. The
 * sequence fades out the eleven level texts, then fades a series of lines in and out on textEnd,
 * one at a time. It ends by spawning playerEndBeam, releasing the "lol youre ded" body, playing a
 * sound and blacking out the "Loading Image". Finally it saves progress, unlocks achievements and
 * loads the "Credits" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FinalLevel : MonoBehaviour {
	/// <summary>
	/// Set on the first run of FinalLevelSequence so that later door collisions start a coroutine
	/// that does nothing.
	/// </summary>
	public bool finalLevelingStuff;

	public SpriteRenderer companionSprite;
	public BoxCollider2D companionCollider;

	public Transform liquid0;
	public Text text1, text2, text3, text4, text5, text6, text7, text8, text9, text10, text11;
	public Text textEnd;
	public RectTransform textEndTransform;
	public Text companionText;
	public GameObject playerEndBeam;

	/// <summary>
	/// Static, so it is shared by every FinalLevel. It is the pause in seconds after each fade of
	/// textEnd, both while a line is fully shown and while it is hidden.
	/// </summary>
	public static float waitTime = 1.2f;

	/// <summary>
	/// Sets the companion's alpha to 0 while keeping its colour, and turns off its collider, so it
	/// can neither be seen nor touched.
	/// </summary>
	public void Start() {
		companionSprite.color = new Color(companionSprite.color.r, companionSprite.color.g, companionSprite.color.b, 0);
		companionCollider.enabled = false;
	}

	/// <summary>
	/// Copies only the x of liquid0 each frame; y and z stay as laid out, so the ending text
	/// follows the liquid sideways.
	/// </summary>
	public void Update() {
		textEndTransform.position = new Vector3(liquid0.position.x, textEndTransform.position.y, textEndTransform.position.z);
	}

	/// <summary>
	/// The door is matched by object name and the player by tag. Any other collision does nothing.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D c) {
		if (c.gameObject.name == "Door") {
			StartCoroutine(FinalLevelSequence());
		} else {
			if (c.gameObject.tag == "Player") {
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			}
		}
	}

	public IEnumerator FinalLevelSequence() {
		// A coroutine runs synchronously up to its first yield, so the flag is already true before
		// a second collision in the same frame can call this.
		if (!finalLevelingStuff) {
			finalLevelingStuff = true;
			// Only text1's alpha decides when to stop, so all eleven texts are taken to start at
			// the same alpha. At 0.01 per step a text at alpha 1 needs about 100 steps, and each
			// step waits at least 0.01 s and at least one frame.
			while (text1.color.a > 0) {
				text1.color = new Color(text1.color.r, text1.color.g, text1.color.b, text1.color.a - 0.01f);
				text2.color = new Color(text2.color.r, text2.color.g, text2.color.b, text2.color.a - 0.01f);
				text3.color = new Color(text3.color.r, text3.color.g, text3.color.b, text3.color.a - 0.01f);
				text4.color = new Color(text4.color.r, text4.color.g, text4.color.b, text4.color.a - 0.01f);
				text5.color = new Color(text5.color.r, text5.color.g, text5.color.b, text5.color.a - 0.01f);
				text6.color = new Color(text6.color.r, text6.color.g, text6.color.b, text6.color.a - 0.01f);
				text7.color = new Color(text7.color.r, text7.color.g, text7.color.b, text7.color.a - 0.01f);
				text8.color = new Color(text8.color.r, text8.color.g, text8.color.b, text8.color.a - 0.01f);
				text9.color = new Color(text9.color.r, text9.color.g, text9.color.b, text9.color.a - 0.01f);
				text10.color = new Color(text10.color.r, text10.color.g, text10.color.b, text10.color.a - 0.01f);
				text11.color = new Color(text11.color.r, text11.color.g, text11.color.b, text11.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			// Holds on the emptied screen for 2 seconds before the first line.
			yield return new WaitForSeconds(2f);
			// Each line below repeats one pattern: set the text, fade in by 0.02 per step (about
			// 50 steps from 0), wait waitTime, fade out by 0.01 per step (about 100 steps), wait
			// waitTime again.
			textEnd.text = "Why did I push it away...";
			// Starts from the alpha the Inspector gives textEnd; every later fade-in starts from
			// where the previous fade-out stopped, at or a little below 0.
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			// Stops once alpha is 0 or below, which is why the next line can start slightly below
			// 0.
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			// Each line is changed only while textEnd is fully faded out, so the swap itself never
			// shows.
			textEnd.text = "Do I want to stay in here..?";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "...";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Actually...";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "When you think about it...";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Everything is so much better in here.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Everything can be fixed.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Nobody will really die.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "All that happens is that the room will be reset.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Everything can always be fixed.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "...";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "I want to start over.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Do this all again.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "Over and over again.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			textEnd.text = "So that I never have to leave.";
			while (textEnd.color.a < 1) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.02f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			while (textEnd.color.a > 0) {
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a - 0.01f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(waitTime);
			// The last line is not faded out; it stays on screen under everything that follows.
			textEnd.text = "Everything is so much better in here...";
			while (textEnd.color.a < 1) {
				// Here each step adds only 0.002, so about 500 steps are needed, ten times as many
				// as the earlier fade-ins.
				textEnd.color = new Color(textEnd.color.r, textEnd.color.g, textEnd.color.b, textEnd.color.a + 0.002f);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(1f);
			// Spawned at liquid0's position with no rotation.
			Instantiate(playerEndBeam, liquid0.position, Quaternion.identity);
			yield return new WaitForSeconds(1f);
			// Setting constraints to FreezeRotation alone clears any position freeze, so the body
			// can move again while staying upright.
			GameObject.Find("lol youre ded").GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
			// WakeUp makes physics simulate the body at once, so it does not wait asleep for the
			// next contact.
			GameObject.Find("lol youre ded").GetComponent<Rigidbody2D>().WakeUp();
			yield return new WaitForSeconds(1.03f);
			gameObject.GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(1.03f);
			gameObject.GetComponent<AudioSource>().Stop();
			// Scaling the loading image to full size and colouring it black shows a black image
			// before the save and the scene change.
			GameObject.Find("Loading Image").GetComponent<RectTransform>().localScale = Vector3.one;
			GameObject.Find("Loading Image").GetComponent<Image>().color = Color.black;
			// Sets levelUnlock to 90 on the object that SaveDataWriter.SaveProgress below writes
			// out, so the value must be assigned first.
			GameObject.Find("Save Progress").GetComponent<SaveProgress>().levelUnlock = 90;
			SaveDataWriter.SaveProgress();
			// Keeps the black image on screen for 3 seconds before achievements are granted and
			// the scene changes.
			yield return new WaitForSeconds(3f);
			AchievementManager.UnlockAchievement(57299, "ACHIEVEMENT_ID_PLACEHOLDER_WORLD_9", "COMPLETE_WORLD_9");
			// Runs after the world achievement has been unlocked, so any check that depends on it
			// can see it.
			AchievementManager.CheckAdvancedAchievements();
			// Loading a new scene destroys this object and ends the coroutine.
			SceneManager.LoadScene("Credits");
		}
	}
}
