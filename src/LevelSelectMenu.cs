/*
 * Drives a level-select menu. It sets which world or phase is shown, marks each of ten room
 * buttons in three groups as open or "Locked" using unlock counters on a SaveProgress object, and
 * loads the chosen scene by name. Start finds the save object and thirty label objects by name,
 * then calls ChangeWorld(1). ChangeWorld stores the world number, rebuilds every label group and
 * swaps the world's name, description and image. The three load methods read that same world field
 * and the same counters, so a world must be chosen before a button press reaches them. Button
 * labels and load gates use matching thresholds built from two shared offsets.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps only the selected world and cached scene references; the unlock counters live on
/// SaveProgress and are only read here. Worlds 1 to 9 use the main counter and the W scenes. Values
/// 10, 20 and 30 use the companion counter and the LP1 scenes. Value 40 uses the reset counter and
/// the LP2 scenes.
/// </summary>
public class LevelSelectMenu : MonoBehaviour
{
	/// <summary>
	/// Offset added to the room-lock thresholds in the three Check methods. With -2, room k of
	/// world w is labelled Locked while levelUnlock is at most 10*(w-1)+k-2; for world 2 room 1
	/// that is 11-2 = 9. Changing it shifts every label threshold but no load gate, so it has to
	/// move together with displacementUnlock to keep labels and loading in step.
	/// </summary>
	public static int displacementString = -2;
	/// <summary>
	/// Offset added to the load gates. In LoadLevel, world w level k loads only if levelUnlock
	/// exceeds 10*(w-1)+(k-1)-1; for W2L1 that is 10-1 = 9. That is the same cut-off the labels
	/// reach through displacementString, because (k-1)+displacementUnlock equals
	/// k+displacementString whenever this offset is exactly one above the other, as -1 is above -2.
	/// </summary>
	public static int displacementUnlock = -1;
	/// <summary>
	/// Currently shown world: 1 to 9 select main levels, 10, 20 and 30 the companion phases and 40
	/// the reset set. Each load and check method acts only on its own values and ignores the rest.
	/// Set by ChangeWorld, which truncates its float argument.
	/// </summary>
	public int world = 1;
	public int pack;

	/// <summary>
	/// Label objects for the ten main room buttons. Start overwrites any inspector assignment with
	/// GameObject.Find results for "Level k Text", and CheckForLockedLevels writes through them on
	/// every world change, so each named object must exist and be active when Start runs.
	/// </summary>
	public GameObject room1ButtonText;

	public GameObject room2ButtonText;

	public GameObject room3ButtonText;

	public GameObject room4ButtonText;

	public GameObject room5ButtonText;

	public GameObject room6ButtonText;

	public GameObject room7ButtonText;

	public GameObject room8ButtonText;

	public GameObject room9ButtonText;

	public GameObject room10ButtonText;

	/// <summary>
	/// Labels for the companion-phase room buttons, found in Start by the names "Companion Level k
	/// Text" and rewritten by CheckForLockedCompanionLevels on every world change, whatever world
	/// is selected.
	/// </summary>
	public GameObject room1ButtonTextCompanion;

	public GameObject room2ButtonTextCompanion;

	public GameObject room3ButtonTextCompanion;

	public GameObject room4ButtonTextCompanion;

	public GameObject room5ButtonTextCompanion;

	public GameObject room6ButtonTextCompanion;

	public GameObject room7ButtonTextCompanion;

	public GameObject room8ButtonTextCompanion;

	public GameObject room9ButtonTextCompanion;

	public GameObject room10ButtonTextCompanion;

	/// <summary>
	/// Labels for the reset-set buttons, found in Start by the names "Reset Level k Text".
	/// CheckForLockedResetLevels titles them World 1 to World 9 and Void, and locks them in reverse
	/// order.
	/// </summary>
	public GameObject room1ButtonTextReset;

	public GameObject room2ButtonTextReset;

	public GameObject room3ButtonTextReset;

	public GameObject room4ButtonTextReset;

	public GameObject room5ButtonTextReset;

	public GameObject room6ButtonTextReset;

	public GameObject room7ButtonTextReset;

	public GameObject room8ButtonTextReset;

	public GameObject room9ButtonTextReset;

	public GameObject room10ButtonTextReset;

	/// <summary>
	/// Titles written to the "World Name" text by ChangeWorld. Being static, they are shared by
	/// every instance, and a change takes effect at the next ChangeWorld call.
	/// </summary>
	public static string world1Name = "World 1";

	public static string world2Name = "World 2";

	public static string world3Name = "World 3";

	public static string world4Name = "World 4";

	public static string world5Name = "World 5";

	public static string world6Name = "World 6";

	public static string world7Name = "World 7";

	public static string world8Name = "World 8";

	public static string world9Name = "World 9";

	/// <summary>
	/// Titles keyed by the non-main world numbers: 10, 20 and 30 pick the companion phases and 40
	/// the reset set, the same values LoadLevelCompanion and LoadLevelReset switch on.
	/// </summary>
	public static string world10Name = "Phase 1";

	public static string world20Name = "Phase 2";

	public static string world30Name = "Phase 3";

	public static string world40Name = "The Reset";

	/// <summary>
	/// Descriptions written to the "World Description" text by ChangeWorld, paired with the name
	/// fields by the same numeric suffix.
	/// </summary>
	public static string world1Description = "Turning into liquid is a thing.";

	public static string world2Description = "Flying is also a thing.";

	public static string world3Description = "New things to interact with.";

	public static string world4Description = "A gray square.";

	public static string world5Description = "Movement is impossible.";

	public static string world6Description = "Nothing lasts forever.";

	public static string world7Description = "Please don't do this.";

	public static string world8Description = "It's all gone.";

	public static string world9Description = "The Exit.";

	public static string world10Description = "Boost";

	public static string world20Description = "Jump";

	public static string world30Description = "Ghost";

	public static string world40Description = "";

	/// <summary>
	/// Shown in the "Loading Text" object when a load gate refuses a scene. The Check methods write
	/// a literal "Locked" to the button labels instead, so editing this field changes only the
	/// loading message.
	/// </summary>
	public static string notUnlockedString = "Locked";

	/// <summary>
	/// When false, ChangeWorld still updates the world field and all three button groups but leaves
	/// the name, description and image as they were.
	/// </summary>
	public bool changeWorldText = true;

	/// <summary>
	/// Sprites put into the "World Image" Image by ChangeWorld, one per world number, paired by
	/// suffix like the name and description fields.
	/// </summary>
	public Sprite world1Image;

	public Sprite world2Image;

	public Sprite world3Image;

	public Sprite world4Image;

	public Sprite world5Image;

	public Sprite world6Image;

	public Sprite world7Image;

	public Sprite world8Image;

	public Sprite world9Image;

	/// <summary>
	/// Images for the companion phases (10, 20, 30) and the reset set (40).
	/// </summary>
	public Sprite world10Image;

	public Sprite world20Image;

	public Sprite world30Image;

	public Sprite world40Image;

	/// <summary>
	/// Source of the three counters levelUnlock, levelUnlockCompanion and levelUnlockReset. It is
	/// found by name in Start and again on every CheckForLockedLevels call, so the reference
	/// follows whichever active object is named "Save Progress" at that moment.
	/// </summary>
	public SaveProgress saveProgress;

	/// <summary>
	/// Looked up by the name "Save Data Writer" in Start and again in CheckForLockedLevels. If no
	/// active object has that name, Find returns null and the chained GetComponent call throws.
	/// </summary>
	public SaveDataWriter saveDataWriter;

	/// <summary>
	/// Unity calls this once before the first frame. Every reference the other methods use is
	/// gathered here. ChangeWorld(1f) comes last because its Check calls dereference all thirty
	/// label fields and saveProgress, and calling it earlier would throw on null fields.
	/// </summary>
	public void Start()
	{
		// Only the presence of an object named "JumpPlugin" is tested, through
		// UnityEngine.Object's implicit bool conversion, which is false when Find returns null.
		if (GameObject.Find("JumpPlugin"))
		{
			// Requires a CanvasScaler on this same GameObject. When the scaler matches a reference
			// resolution, 0.5 weights width and height equally.
			base.gameObject.GetComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;
		}
		// GameObject.Find returns only active objects. A missing or inactive "Save Progress"
		// object makes this line throw, and Start stops before any label is found.
		this.saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		this.saveDataWriter = GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();
		// Labels are matched by exact name, so renaming one in the scene leaves its field null,
		// and the next Check call throws when it writes to it.
		this.room1ButtonText = GameObject.Find("Level 1 Text");
		this.room2ButtonText = GameObject.Find("Level 2 Text");
		this.room3ButtonText = GameObject.Find("Level 3 Text");
		this.room4ButtonText = GameObject.Find("Level 4 Text");
		this.room5ButtonText = GameObject.Find("Level 5 Text");
		this.room6ButtonText = GameObject.Find("Level 6 Text");
		this.room7ButtonText = GameObject.Find("Level 7 Text");
		this.room8ButtonText = GameObject.Find("Level 8 Text");
		this.room9ButtonText = GameObject.Find("Level 9 Text");
		this.room10ButtonText = GameObject.Find("Level 10 Text");
		// Companion labels are fetched even though the menu opens on world 1, because
		// CheckForLockedCompanionLevels writes to all ten of them on every ChangeWorld.
		this.room1ButtonTextCompanion = GameObject.Find("Companion Level 1 Text");
		this.room2ButtonTextCompanion = GameObject.Find("Companion Level 2 Text");
		this.room3ButtonTextCompanion = GameObject.Find("Companion Level 3 Text");
		this.room4ButtonTextCompanion = GameObject.Find("Companion Level 4 Text");
		this.room5ButtonTextCompanion = GameObject.Find("Companion Level 5 Text");
		this.room6ButtonTextCompanion = GameObject.Find("Companion Level 6 Text");
		this.room7ButtonTextCompanion = GameObject.Find("Companion Level 7 Text");
		this.room8ButtonTextCompanion = GameObject.Find("Companion Level 8 Text");
		this.room9ButtonTextCompanion = GameObject.Find("Companion Level 9 Text");
		this.room10ButtonTextCompanion = GameObject.Find("Companion Level 10 Text");
		// Reset labels are likewise written on every world change, so all ten must be found here.
		this.room1ButtonTextReset = GameObject.Find("Reset Level 1 Text");
		this.room2ButtonTextReset = GameObject.Find("Reset Level 2 Text");
		this.room3ButtonTextReset = GameObject.Find("Reset Level 3 Text");
		this.room4ButtonTextReset = GameObject.Find("Reset Level 4 Text");
		this.room5ButtonTextReset = GameObject.Find("Reset Level 5 Text");
		this.room6ButtonTextReset = GameObject.Find("Reset Level 6 Text");
		this.room7ButtonTextReset = GameObject.Find("Reset Level 7 Text");
		this.room8ButtonTextReset = GameObject.Find("Reset Level 8 Text");
		this.room9ButtonTextReset = GameObject.Find("Reset Level 9 Text");
		this.room10ButtonTextReset = GameObject.Find("Reset Level 10 Text");
		// Opens the menu on world 1. It sets the field, labels every button group and, if
		// changeWorldText is set, shows the world 1 name, description and image.
		this.ChangeWorld(1f);
	}

	/// <summary>
	/// Button handler for the main worlds. num is the room 1 to 10 within the current world, and
	/// the scene name is W, the world, L, then num; for example world 3 room 7 gives W3L7. Every
	/// room past W1L1 is gated on saveProgress.levelUnlock, and a refused request swaps the loading
	/// message for notUnlockedString. A world outside 1 to 9, or a num outside 1 to 10, matches no
	/// case and leaves "Loading..." on screen with no scene change.
	/// </summary>
	public void LoadLevel(int num)
	{
		// Any exception from the lookups or the scene load, such as a missing "Loading Text"
		// object or a null saveProgress, is caught below and logged instead of reaching the UI
		// event that called this method.
		try
		{
			// The message is enabled and set before the unlock check so a refused request can
			// overwrite it. Find runs again on each access, so every line repeats the lookup.
			GameObject.Find("Loading Text").GetComponent<Text>().enabled = true;
			GameObject.Find("Loading Text").GetComponent<Text>().text = "Loading...";
			// The outer switch picks the world and the inner switch picks the room; together they
			// select one scene name and one threshold.
			switch (this.world)
			{
			// World 1: level k needs levelUnlock above k-2, so W1L2 needs a counter above 0 and
			// W1L10 a counter above 8.
			case 1:
				switch (num)
				{
				// The first room of world 1 has no gate and loads whatever the counter holds.
				case 1:
					SceneManager.LoadScene("W1L1");
					break;
				case 2:
					// Threshold 1 + (-1) = 0, so a counter of 0 is refused and a counter of 1
					// loads W1L2. CheckForLockedLevels labels room 2 Locked exactly when
					// levelUnlock is at most 0, so the label and the gate agree.
					if (this.saveProgress.levelUnlock > 1 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L2");
					}
					else
					{
						// Refused: the loading text now reads notUnlockedString and no scene
						// change happens. Nothing in this class disables the text again.
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 2 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 3 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 4 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 5 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 6 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 7 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 8 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 9 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W1L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 2 continues on the same counter. Room k needs levelUnlock above 10+(k-1)-1, so
			// W2L1 needs a counter above 9, one step past the 8 that gates W1L10.
			case 2:
				switch (num)
				{
				case 1:
					// Threshold 10 + (-1) = 9, matching the label cut-off 11 + (-2) = 9 that
					// CheckForLockedLevels uses for world 2 room 1.
					if (this.saveProgress.levelUnlock > 10 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 11 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 12 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 13 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 14 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 15 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 16 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 17 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 18 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 19 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W2L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 3: room k needs levelUnlock above 19+(k-1), running from above 19 for W3L1 to
			// above 28 for W3L10.
			case 3:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 20 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 21 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 22 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 23 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 24 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 25 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 26 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 27 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 28 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 29 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W3L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 4: W4L1 needs levelUnlock above 29 and W4L10 above 38.
			case 4:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 30 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 31 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 32 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 33 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 34 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 35 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 36 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 37 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 38 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 39 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W4L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 5: W5L1 needs levelUnlock above 39 and W5L10 above 48.
			case 5:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 40 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 41 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 42 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 43 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 44 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 45 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 46 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 47 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 48 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 49 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W5L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 6: thresholds run from above 49 for W6L1 to above 58 for W6L10.
			case 6:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 50 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 51 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 52 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 53 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 54 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 55 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 56 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 57 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 58 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 59 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W6L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 7: from above 59 for W7L1 to above 68 for W7L10.
			case 7:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 60 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 61 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 62 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 63 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 64 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 65 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 66 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 67 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 68 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 69 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W7L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 8: from above 69 for W8L1 to above 78 for W8L10.
			case 8:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 70 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 71 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 72 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 73 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 74 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 75 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 76 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 77 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 78 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					if (this.saveProgress.levelUnlock > 79 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W8L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			// World 9: from above 79 for W9L1 to above 88 for W9L10. No main level has a higher
			// gate, so a counter above 88 opens every main scene.
			case 9:
				switch (num)
				{
				case 1:
					if (this.saveProgress.levelUnlock > 80 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L1");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 2:
					if (this.saveProgress.levelUnlock > 81 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L2");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 3:
					if (this.saveProgress.levelUnlock > 82 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L3");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 4:
					if (this.saveProgress.levelUnlock > 83 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L4");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 5:
					if (this.saveProgress.levelUnlock > 84 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L5");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 6:
					if (this.saveProgress.levelUnlock > 85 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L6");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 7:
					if (this.saveProgress.levelUnlock > 86 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L7");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 8:
					if (this.saveProgress.levelUnlock > 87 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L8");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 9:
					if (this.saveProgress.levelUnlock > 88 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L9");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				case 10:
					// Highest main gate: 89 + (-1) = 88, the same cut-off the world 9 room 10
					// label uses.
					if (this.saveProgress.levelUnlock > 89 + LevelSelectMenu.displacementUnlock)
					{
						SceneManager.LoadScene("W9L10");
					}
					else
					{
						GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
					}
					break;
				}
				break;
			}
		}
		catch (Exception ex)
		{
			// Logs through Debug.LogError and returns. If the failure came after the loading text
			// was set, it may still read "Loading...".
			Debug.LogError(ex);
		}
	}

	/// <summary>
	/// Button handler for the companion phases, selected by world 10, 20 or 30. Scenes are numbered
	/// across phases: phase 10 room k loads LP1Lk, phase 20 room k loads LP1L(10+k) and phase 30
	/// room k loads LP1L(20+k), all gated on levelUnlockCompanion. There is no try/catch here, so a
	/// failed lookup throws to the caller. Any other world value skips every case, and only the
	/// loading message changes.
	/// </summary>
	public void LoadLevelCompanion(int num)
	{
		// Shown first so a refused request can replace it with notUnlockedString.
		GameObject.Find("Loading Text").GetComponent<Text>().enabled = true;
		GameObject.Find("Loading Text").GetComponent<Text>().text = "Loading...";
		// Switches on the phase number itself, not on 1 to 3, so ChangeWorld must have been called
		// with 10, 20 or 30 for any scene to load.
		switch (this.world)
		{
		// Phase 1: room k needs levelUnlockCompanion above k-2. These are the same offsets as main
		// world 1, applied to a separate counter.
		case 10:
			switch (num)
			{
			// LP1L1 has no gate and loads for any counter value.
			case 1:
				SceneManager.LoadScene("LP1L1");
				break;
			case 2:
				// Threshold 1 + (-1) = 0, matched by CheckForLockedCompanionLevels marking room 2
				// Locked while the counter is at most 0.
				if (this.saveProgress.levelUnlockCompanion > 1 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L2");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 3:
				if (this.saveProgress.levelUnlockCompanion > 2 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L3");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 4:
				if (this.saveProgress.levelUnlockCompanion > 3 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L4");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 5:
				if (this.saveProgress.levelUnlockCompanion > 4 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L5");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 6:
				if (this.saveProgress.levelUnlockCompanion > 5 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L6");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 7:
				if (this.saveProgress.levelUnlockCompanion > 6 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L7");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 8:
				if (this.saveProgress.levelUnlockCompanion > 7 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L8");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 9:
				if (this.saveProgress.levelUnlockCompanion > 8 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L9");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 10:
				if (this.saveProgress.levelUnlockCompanion > 9 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L10");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			}
			break;
		// Phase 2 reuses room buttons 1 to 10 but loads LP1L11 to LP1L20. Room k needs the counter
		// above 9+(k-1).
		case 20:
			switch (num)
			{
			case 1:
				// Threshold 10 + (-1) = 9: a counter of 9 refuses LP1L11 and a counter of 10 loads
				// it.
				if (this.saveProgress.levelUnlockCompanion > 10 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L11");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 2:
				if (this.saveProgress.levelUnlockCompanion > 11 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L12");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 3:
				if (this.saveProgress.levelUnlockCompanion > 12 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L13");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 4:
				if (this.saveProgress.levelUnlockCompanion > 13 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L14");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 5:
				if (this.saveProgress.levelUnlockCompanion > 14 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L15");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 6:
				if (this.saveProgress.levelUnlockCompanion > 15 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L16");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 7:
				if (this.saveProgress.levelUnlockCompanion > 16 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L17");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 8:
				if (this.saveProgress.levelUnlockCompanion > 17 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L18");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 9:
				if (this.saveProgress.levelUnlockCompanion > 18 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L19");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 10:
				if (this.saveProgress.levelUnlockCompanion > 19 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L20");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			}
			break;
		// Phase 3 loads LP1L21 to LP1L30. Room k needs the counter above 19+(k-1).
		case 30:
			switch (num)
			{
			case 1:
				// Threshold 20 + (-1) = 19, one above the 18 that gates LP1L20 in phase 2.
				if (this.saveProgress.levelUnlockCompanion > 20 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L21");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 2:
				if (this.saveProgress.levelUnlockCompanion > 21 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L22");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 3:
				if (this.saveProgress.levelUnlockCompanion > 22 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L23");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 4:
				if (this.saveProgress.levelUnlockCompanion > 23 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L24");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 5:
				if (this.saveProgress.levelUnlockCompanion > 24 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L25");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 6:
				if (this.saveProgress.levelUnlockCompanion > 25 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L26");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 7:
				if (this.saveProgress.levelUnlockCompanion > 26 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L27");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 8:
				if (this.saveProgress.levelUnlockCompanion > 27 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L28");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 9:
				if (this.saveProgress.levelUnlockCompanion > 28 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L29");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			// Highest companion gate: LP1L30 needs levelUnlockCompanion above 29 + (-1) = 28.
			case 10:
				if (this.saveProgress.levelUnlockCompanion > 29 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP1L30");
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			}
			break;
		}
	}

	/// <summary>
	/// Button handler for the reset set, selected by world 40. Button 10 loads LP2L10 with no gate.
	/// Buttons 1 to 9 load LP2L1 to LP2L9, gated on levelUnlockReset in reverse order, so button 9
	/// opens first and button 1 last. Like the companion handler, it has no try/catch.
	/// </summary>
	public void LoadLevelReset(int num)
	{
		// Shown before any check so a refused request can overwrite it with notUnlockedString.
		GameObject.Find("Loading Text").GetComponent<Text>().enabled = true;
		GameObject.Find("Loading Text").GetComponent<Text>().text = "Loading...";
		// Any world other than 40 skips the whole block and leaves "Loading..." visible.
		if (this.world == 40)
		{
			// Handled before the switch: LP2L10 loads for any counter value, and the return skips
			// the gated cases. CheckForLockedResetLevels never labels this button Locked, so label
			// and behaviour agree.
			if (num == 10)
			{
				// Single mode replaces the loaded scenes, which is also the default of the
				// one-argument LoadScene used in the other handlers.
				SceneManager.LoadScene("LP2L10", LoadSceneMode.Single);
				return;
			}
			// For button k the gate is (10-k) + displacementUnlock = 9-k, so the threshold falls
			// as k rises.
			switch (num)
			{
			case 1:
				// Button 1 has the highest gate: levelUnlockReset must exceed 9 + (-1) = 8.
				if (this.saveProgress.levelUnlockReset > 9 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L1", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 2:
				if (this.saveProgress.levelUnlockReset > 8 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L2", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 3:
				if (this.saveProgress.levelUnlockReset > 7 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L3", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 4:
				if (this.saveProgress.levelUnlockReset > 6 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L4", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 5:
				if (this.saveProgress.levelUnlockReset > 5 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L5", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 6:
				if (this.saveProgress.levelUnlockReset > 4 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L6", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 7:
				if (this.saveProgress.levelUnlockReset > 3 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L7", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 8:
				if (this.saveProgress.levelUnlockReset > 2 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L8", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			case 9:
				// Button 9 has the lowest gate, 1 + (-1) = 0, so any counter above 0 opens it.
				if (this.saveProgress.levelUnlockReset > 1 + LevelSelectMenu.displacementUnlock)
				{
					SceneManager.LoadScene("LP2L9", LoadSceneMode.Single);
				}
				else
				{
					GameObject.Find("Loading Text").GetComponent<Text>().text = LevelSelectMenu.notUnlockedString;
				}
				break;
			}
		}
	}

	/// <summary>
	/// Selects a world and refreshes the menu. num is cast to int for the world field, while the
	/// text choice compares the raw float, so 2.5 sets world to 2 but matches no branch and leaves
	/// the previous name, description and image. All three Check calls always run. Each resets its
	/// own labels and applies locks only for the worlds it owns, so switching away from a group
	/// clears that group's Locked marks.
	/// </summary>
	public void ChangeWorld(float num)
	{
		// The cast truncates toward zero, so fractional input picks the lower world number.
		this.world = (int)num;
		// CheckForLockedLevels runs first because it also refreshes saveProgress, which the
		// companion and reset checks read right after.
		this.CheckForLockedLevels();
		this.CheckForLockedCompanionLevels();
		this.CheckForLockedResetLevels();
		// The text block is a tree of float comparisons. Each matched world sets the three UI
		// elements and returns, and a value that matches none of the thirteen world numbers
		// returns without changing them.
		if (this.changeWorldText)
		{
			// Values up to 6 take this branch; anything larger goes to the else branch.
			if (num <= 6f)
			{
				if (num <= 3f)
				{
					// Exactly 1 skips this block and falls through to the world 1 assignments at
					// the end of the method. Any other value up to 3 is handled or dropped inside
					// it.
					if (num != 1f)
					{
						if (num == 2f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world2Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world2Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world2Image;
							return;
						}
						if (num == 3f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world3Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world3Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world3Image;
							return;
						}
						// A value up to 3 that is not 1, 2 or 3, such as 0 or 2.5, leaves the
						// world text as it was.
						return;
					}
				}
				else
				{
					if (num == 4f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world4Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world4Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world4Image;
						return;
					}
					if (num == 5f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world5Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world5Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world5Image;
						return;
					}
					if (num == 6f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world6Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world6Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world6Image;
						return;
					}
					// Reached for values above 3 and up to 6 other than 4, 5 and 6.
					return;
				}
			}
			else
			{
				if (num <= 9f)
				{
					if (num == 7f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world7Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world7Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world7Image;
						return;
					}
					if (num == 8f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world8Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world8Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world8Image;
						return;
					}
					if (num == 9f)
					{
						GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world9Name;
						GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world9Description;
						GameObject.Find("World Image").GetComponent<Image>().sprite = this.world9Image;
						return;
					}
					// Values above 6 and up to 9 other than 7, 8 and 9 change nothing.
					return;
				}
				else
				{
					// Between 9 and 20 only 10 and 20 match. A call with 15 would set world to 15,
					// reset every label group without locks and change no text.
					if (num <= 20f)
					{
						// 10 selects companion phase 1; CheckForLockedCompanionLevels has already
						// applied that phase's locks above.
						if (num == 10f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world10Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world10Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world10Image;
							return;
						}
						// 20 is phase 2, whose buttons read Room 1 to Room 10 but load LP1L11 to
						// LP1L20.
						if (num == 20f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world20Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world20Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world20Image;
							return;
						}
						// Reached for any other value in the range above 9 and up to 20.
						return;
					}
					else
					{
						// 30 is phase 3, whose buttons load LP1L21 to LP1L30.
						if (num == 30f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world30Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world30Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world30Image;
							return;
						}
						// 40 selects the reset set. No return is needed inside because the method
						// returns straight after.
						if (num == 40f)
						{
							GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world40Name;
							GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world40Description;
							GameObject.Find("World Image").GetComponent<Image>().sprite = this.world40Image;
						}
						// Values above 20 other than 30 and 40 change nothing.
						return;
					}
				}
			}
			// Reached only when num is exactly 1, through the skipped inner block above.
			GameObject.Find("World Name").GetComponent<Text>().text = LevelSelectMenu.world1Name;
			GameObject.Find("World Description").GetComponent<Text>().text = LevelSelectMenu.world1Description;
			GameObject.Find("World Image").GetComponent<Image>().sprite = this.world1Image;
		}
	}

	/// <summary>
	/// Rebuilds the ten main room labels for the current world. Every label is first reset to "Room
	/// k". Then, for worlds 1 to 9, each room whose threshold the counter has not passed is renamed
	/// "Locked"; for any other world only the reset happens. The cut-offs match LoadLevel, so a
	/// room labelled Locked is one LoadLevel refuses.
	/// </summary>
	public void CheckForLockedLevels()
	{
		// Re-fetched on each call, so the lock state comes from whichever save objects are active
		// now. A missing object makes the method throw before any label changes.
		this.saveProgress = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		this.saveDataWriter = GameObject.Find("Save Data Writer").GetComponent<SaveDataWriter>();
		// Resetting first matters: without it, a room labelled Locked in one world would keep that
		// text after a switch to a world where it is open.
		this.room1ButtonText.GetComponent<Text>().text = "Room 1";
		this.room2ButtonText.GetComponent<Text>().text = "Room 2";
		this.room3ButtonText.GetComponent<Text>().text = "Room 3";
		this.room4ButtonText.GetComponent<Text>().text = "Room 4";
		this.room5ButtonText.GetComponent<Text>().text = "Room 5";
		this.room6ButtonText.GetComponent<Text>().text = "Room 6";
		this.room7ButtonText.GetComponent<Text>().text = "Room 7";
		this.room8ButtonText.GetComponent<Text>().text = "Room 8";
		this.room9ButtonText.GetComponent<Text>().text = "Room 9";
		this.room10ButtonText.GetComponent<Text>().text = "Room 10";
		// World 1 checks rooms 2 to 10 only. Room 1 is never marked Locked, just as LoadLevel
		// loads W1L1 without a gate.
		if (this.world == 1)
		{
			// Threshold 2 + (-2) = 0: room 2 is Locked while levelUnlock is at most 0, the exact
			// complement of LoadLevel's "above 0" gate for W1L2.
			if (this.saveProgress.levelUnlock <= 2 + LevelSelectMenu.displacementString)
			{
				// GetComponentInChildren checks this object before its children, so when the Text
				// sits on the label object itself this writes to the same component the reset line
				// wrote.
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 3 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 4 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 5 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 6 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 7 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 8 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 9 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 10 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 2 checks all ten rooms: room k stays Locked while levelUnlock is at most 8+k, so
		// room 1 needs a counter above 9.
		if (this.world == 2)
		{
			if (this.saveProgress.levelUnlock <= 11 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 12 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 13 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 14 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 15 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 16 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 17 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 18 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 19 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 20 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 3: room k is Locked while the counter is at most 18+k, from 19 for room 1 to 28
		// for room 10.
		if (this.world == 3)
		{
			if (this.saveProgress.levelUnlock <= 21 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 22 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 23 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 24 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 25 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 26 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 27 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 28 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 29 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 30 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 4: Locked while the counter is at most 28+k, from 29 for room 1 to 38 for room 10.
		if (this.world == 4)
		{
			if (this.saveProgress.levelUnlock <= 31 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 32 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 33 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 34 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 35 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 36 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 37 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 38 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 39 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 40 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 5: Locked while the counter is at most 38+k, from 39 for room 1 to 48 for room 10.
		if (this.world == 5)
		{
			if (this.saveProgress.levelUnlock <= 41 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 42 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 43 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 44 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 45 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 46 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 47 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 48 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 49 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 50 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 6: Locked while the counter is at most 48+k, from 49 for room 1 to 58 for room 10.
		if (this.world == 6)
		{
			if (this.saveProgress.levelUnlock <= 51 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 52 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 53 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 54 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 55 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 56 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 57 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 58 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 59 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 60 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 7: Locked while the counter is at most 58+k, from 59 for room 1 to 68 for room 10.
		if (this.world == 7)
		{
			if (this.saveProgress.levelUnlock <= 61 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 62 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 63 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 64 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 65 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 66 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 67 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 68 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 69 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 70 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 8: Locked while the counter is at most 68+k, from 69 for room 1 to 78 for room 10.
		if (this.world == 8)
		{
			if (this.saveProgress.levelUnlock <= 71 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 72 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 73 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 74 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 75 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 76 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 77 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 78 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 79 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 80 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// World 9: Locked while the counter is at most 78+k, from 79 for room 1 to 88 for room 10.
		if (this.world == 9)
		{
			if (this.saveProgress.levelUnlock <= 81 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 82 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 83 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 84 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 85 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 86 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 87 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 88 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlock <= 89 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
			// Last main threshold: 90 + (-2) = 88, the same value LoadLevel uses for W9L10.
			if (this.saveProgress.levelUnlock <= 90 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonText.GetComponentInChildren<Text>().text = "Locked";
			}
		}
	}

	/// <summary>
	/// Companion counterpart of CheckForLockedLevels for worlds 10, 20 and 30, using
	/// levelUnlockCompanion. It relies on saveProgress being set already, by Start or by the
	/// CheckForLockedLevels call that comes before it in ChangeWorld. For any other world value it
	/// only resets the ten labels to "Room k".
	/// </summary>
	public void CheckForLockedCompanionLevels()
	{
		// All three phases share these ten labels, so they are reset before the current phase's
		// locks are applied.
		this.room1ButtonTextCompanion.GetComponent<Text>().text = "Room 1";
		this.room2ButtonTextCompanion.GetComponent<Text>().text = "Room 2";
		this.room3ButtonTextCompanion.GetComponent<Text>().text = "Room 3";
		this.room4ButtonTextCompanion.GetComponent<Text>().text = "Room 4";
		this.room5ButtonTextCompanion.GetComponent<Text>().text = "Room 5";
		this.room6ButtonTextCompanion.GetComponent<Text>().text = "Room 6";
		this.room7ButtonTextCompanion.GetComponent<Text>().text = "Room 7";
		this.room8ButtonTextCompanion.GetComponent<Text>().text = "Room 8";
		this.room9ButtonTextCompanion.GetComponent<Text>().text = "Room 9";
		this.room10ButtonTextCompanion.GetComponent<Text>().text = "Room 10";
		// Phase 1: room 1 is never locked, matching the ungated LP1L1; room k is Locked while the
		// counter is at most k-2.
		if (this.world == 10)
		{
			// Threshold 2 + (-2) = 0, the complement of LoadLevelCompanion's "above 0" gate for
			// LP1L2.
			if (this.saveProgress.levelUnlockCompanion <= 2 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 3 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 4 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 5 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 6 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 7 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 8 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 9 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 10 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// Phase 2: room k is Locked while the counter is at most 8+k, so room 1 needs a counter
		// above 9, just as LP1L11 does.
		if (this.world == 20)
		{
			if (this.saveProgress.levelUnlockCompanion <= 11 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 12 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 13 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 14 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 15 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 16 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 17 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 18 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 19 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 20 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
		}
		// Phase 3: room k is Locked while the counter is at most 18+k, so room 10 needs a counter
		// above 28, just as LP1L30 does.
		if (this.world == 30)
		{
			if (this.saveProgress.levelUnlockCompanion <= 21 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 22 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 23 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 24 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 25 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 26 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 27 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 28 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 29 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockCompanion <= 30 + LevelSelectMenu.displacementString)
			{
				this.room10ButtonTextCompanion.GetComponentInChildren<Text>().text = "Locked";
			}
		}
	}

	/// <summary>
	/// Titles the ten reset-set buttons and marks the locked ones for world 40. It reads
	/// saveProgress without looking it up, so it depends on an earlier assignment. The lock order
	/// runs backwards: button 9 has the lowest threshold, button 1 the highest, and button 10 is
	/// never locked.
	/// </summary>
	public void CheckForLockedResetLevels()
	{
		// These buttons carry world titles rather than room numbers. They are reset on every call
		// so locks from an earlier visit to world 40 do not persist.
		this.room1ButtonTextReset.GetComponent<Text>().text = "World 1";
		this.room2ButtonTextReset.GetComponent<Text>().text = "World 2";
		this.room3ButtonTextReset.GetComponent<Text>().text = "World 3";
		this.room4ButtonTextReset.GetComponent<Text>().text = "World 4";
		this.room5ButtonTextReset.GetComponent<Text>().text = "World 5";
		this.room6ButtonTextReset.GetComponent<Text>().text = "World 6";
		this.room7ButtonTextReset.GetComponent<Text>().text = "World 7";
		this.room8ButtonTextReset.GetComponent<Text>().text = "World 8";
		this.room9ButtonTextReset.GetComponent<Text>().text = "World 9";
		// The tenth button is titled Void and is never overwritten below, matching the ungated
		// LP2L10 in LoadLevelReset.
		this.room10ButtonTextReset.GetComponent<Text>().text = "Void";
		// For any other world the titles stay as just reset; LoadLevelReset likewise loads nothing
		// outside world 40.
		if (this.world == 40)
		{
			// Button 9 is checked first. Its threshold is 2 + (-2) = 0, so it is Locked while
			// levelUnlockReset is at most 0, the complement of LoadLevelReset's "above 0" gate for
			// LP2L9.
			if (this.saveProgress.levelUnlockReset <= 2 + LevelSelectMenu.displacementString)
			{
				this.room9ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 3 + LevelSelectMenu.displacementString)
			{
				this.room8ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 4 + LevelSelectMenu.displacementString)
			{
				this.room7ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 5 + LevelSelectMenu.displacementString)
			{
				this.room6ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 6 + LevelSelectMenu.displacementString)
			{
				this.room5ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 7 + LevelSelectMenu.displacementString)
			{
				this.room4ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 8 + LevelSelectMenu.displacementString)
			{
				this.room3ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			if (this.saveProgress.levelUnlockReset <= 9 + LevelSelectMenu.displacementString)
			{
				this.room2ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
			// Button 1 comes last. It is Locked while the counter is at most 8, matching the
			// "above 8" gate for LP2L1, so a counter above 8 opens every reset button.
			if (this.saveProgress.levelUnlockReset <= 10 + LevelSelectMenu.displacementString)
			{
				this.room1ButtonTextReset.GetComponentInChildren<Text>().text = "Locked";
			}
		}
	}
}
