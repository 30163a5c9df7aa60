/*
 * Routes player input for a level to one of three targets: nine liquid bodies moved as a single
 * player, a Companion the player can switch to, or a separate Real Companion. It also runs the
 * pause menu. Start finds scene objects by name and stores them in mostly static fields. It then
 * decides from the active scene name which abilities and control scheme apply, trims the touch UI,
 * and, off mobile, copies key bindings from the Player Controls Manager. Each frame, Update turns
 * keyboard and controller state into calls to the public handlers, and each handler writes the
 * same flag to all nine PlayerLiquidControl components, reading liquid0PLC as the representative.
 * catIsPlayer and controlPlayer choose the target of every handler and controlAllowed gates them;
 * PauseButton and the ResumeButton coroutine save and restore that flag around a timeScale of
 * zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene references are mostly static, so every instance shares them and they keep their values
/// across scene loads until Start assigns them again.
/// </summary>
public class UniversalControls : MonoBehaviour
{
	//GLOBAL
	public bool controlAllowed = true;
	/// <summary>
	/// Set by PauseButton and cleared by ResumeButton. Update uses it to decide whether the pause
	/// key pauses or resumes, and JumpButton and SteamButton do nothing while it is true.
	/// </summary>
	public bool paused;
	/// <summary>
	/// Static so that ResumeButton can tell whether control was already withheld when the pause
	/// began; in that case resuming leaves controlAllowed false instead of granting control.
	/// </summary>
	public static bool controlNotAllowedAtStartOfPause;
	public bool runningSteamVersion;
	/// <summary>
	/// Copied from Application.isMobilePlatform in Start. When true, Update reads no movement,
	/// ability or pause keys, and the touch controls are kept in the scene.
	/// </summary>
	public bool runningOnMobile;
	public static bool vibrate;
	
	//CAT
	public bool catIsPlayer = true;
	/// <summary>
	/// Only consulted while catIsPlayer is true: true sends input to the liquids, false to the
	/// Companion. SwitchControl flips it.
	/// </summary>
	public bool controlPlayer = true;
	/// <summary>
	/// One entry per liquid, created with nine entries in Start. JumpButton acts only when at least
	/// one entry is true, and DisableJump clears all of them shortly after Start.
	/// </summary>
	public bool[] takeJumpCommand;

	//CONTROLLER
	public bool usingController;

	//LIQUID
	public static float startForce = 0.5f;

	//LEVEL PACK 1 PRIMARY
	public int levelPack1Primary;

	//ABILITIES
	public static bool steamAllowed;
	/// <summary>
	/// The three ability flags are written by AbilitiesCheck from the scene name. switchAllowed
	/// gates the switch key, while steamAllowed and summonAllowed gate the steam and summon keys in
	/// Update.
	/// </summary>
	public static bool switchAllowed;
	public static bool summonAllowed;
	
	//LIQUIDS
	public bool useMetaballs = true;
	/// <summary>
	/// Sprites that MuteButton puts on the mute button: sOn while sound is enabled, sOff while
	/// muted.
	/// </summary>
	public Sprite sOn;
	public Sprite sOff;
	/// <summary>
	/// The nine liquid bodies, found as "Liquid 0" to "Liquid 8". Every movement, jump and mode
	/// change is applied to all nine so that they move as one player.
	/// </summary>
	public static GameObject liquid0;
	public static GameObject liquid1;
	public static GameObject liquid2;
	public static GameObject liquid3;
	public static GameObject liquid4;
	public static GameObject liquid5;
	public static GameObject liquid6;
	public static GameObject liquid7;
	public static GameObject liquid8;
	/// <summary>
	/// Cached PlayerLiquidControl of each liquid. The handlers test only liquid0PLC's flags and
	/// rely on every handler writing all nine, so the other eight hold the same values.
	/// </summary>
	public static PlayerLiquidControl liquid0PLC;	
	public static PlayerLiquidControl liquid1PLC;
	public static PlayerLiquidControl liquid2PLC;
	public static PlayerLiquidControl liquid3PLC;
	public static PlayerLiquidControl liquid4PLC;
	public static PlayerLiquidControl liquid5PLC;
	public static PlayerLiquidControl liquid6PLC;
	public static PlayerLiquidControl liquid7PLC;
	public static PlayerLiquidControl liquid8PLC;

	//COMPANION
	public static GameObject companion;
	/// <summary>
	/// companion is the switchable helper named "Companion". realCompanion, when Start finds one,
	/// makes the cat not the player, and movement goes to its RealCompanion component.
	/// </summary>
	public static GameObject realCompanion;

	//BUTTONS
	public static GameObject leftButton;
	/// <summary>
	/// Touch buttons looked up in Start. The Enable and Disable helpers test these references
	/// before use, so a button that was not found or has been destroyed is skipped.
	/// </summary>
	public static GameObject rightButton;
	public static GameObject jumpButton;
	public static GameObject liquidButton;
	public static GameObject steamButton;
	public static GameObject switchButton;
	public static GameObject summonButton;

	//KEYBOARD
	public KeyCode leftKeyboardKeyCode;
	/// <summary>
	/// Parsed in Start from the strings held by PlayerControlsManager. Each action has a primary
	/// and a secondary key, and either one triggers it.
	/// </summary>
	public KeyCode rightKeyboardKeyCode;
	public KeyCode jumpKeyboardKeyCode;
	public KeyCode liquidKeyboardKeyCode;
	public KeyCode steamKeyboardKeyCode;
	public KeyCode switchKeyboardKeyCode;
	public KeyCode summonKeyboardKeyCode;
	public KeyCode pauseKeyboardKeyCode;
	public KeyCode leftKeyboardKeyCodeSecondary;
	public KeyCode rightKeyboardKeyCodeSecondary;
	public KeyCode jumpKeyboardKeyCodeSecondary;
	public KeyCode liquidKeyboardKeyCodeSecondary;
	public KeyCode steamKeyboardKeyCodeSecondary;
	public KeyCode switchKeyboardKeyCodeSecondary;
	public KeyCode summonKeyboardKeyCodeSecondary;
	public KeyCode pauseKeyboardKeyCodeSecondary;

	//CONTROLLER
	public string jumpButtonController;
	/// <summary>
	/// Input Manager button names read by Input.GetButtonDown and GetButtonUp for controller
	/// presses. They are copied only off mobile.
	/// </summary>
	public string liquidButtonController;
	public string steamButtonController;
	public string switchButtonController;
	public string summonButtonController;
	public string pauseButtonController;

	//LEVEL PACK 1 BUTTONS
	public static GameObject lp1MobileButton;
	
	/// <summary>
	/// Setup order matters: the jump array exists before DisableJump starts, the scene objects are
	/// found before the mobile layout moves them, abilities are settled before the touch controls
	/// are pruned, and key bindings are read last.
	/// </summary>
	public void Start()
	{
		// Decides both the touch layout below and whether Update reads any keyboard or controller
		// input.
		runningOnMobile = Application.isMobilePlatform;

		// Must be created before DisableJump starts below, because that coroutine clears these
		// nine entries.
		takeJumpCommand = new bool[9];
		if(!Application.isEditor)
		{
			// The cursor stays hidden during play outside the editor. PauseButton shows it and
			// ResumeButton hides it again.
			Cursor.visible = false;
		}
		
		// A fixed step of 0.02 s gives 50 physics steps per second of game time.
		Time.fixedDeltaTime = 0.02f;
		// Time.timeScale is global and persists across scene loads, so a value of 0 left by
		// PauseButton would otherwise carry into this scene.
		Time.timeScale = 1;
		
		// Runs on this object and resets every takeJumpCommand entry once its short wait ends.
		StartCoroutine(DisableJump());
		
		// When no Real Companion is found, the static keeps its previous value. An object from an
		// unloaded scene has been destroyed, and Unity treats destroyed objects as false in the
		// check below.
		if(GameObject.Find("Real Companion"))
		{
			realCompanion = GameObject.Find("Real Companion");
		}

		if(realCompanion)
		{
			catIsPlayer = false;
		}

		// GetInt returns 0 when the key was never saved, so metaballs are off unless a non-zero
		// UseMetaballs has been stored.
		if(PlayerPrefs.GetInt("UseMetaballs") == 0)
		{
			useMetaballs = false;

		}

		// GameObject.Find returns only active objects, so a liquid that is inactive at this point
		// stays null.
		liquid0 = GameObject.Find("Liquid 0");
		liquid1 = GameObject.Find("Liquid 1");
		liquid2 = GameObject.Find("Liquid 2");
		liquid3 = GameObject.Find("Liquid 3");
		liquid4 = GameObject.Find("Liquid 4");
		liquid5 = GameObject.Find("Liquid 5");
		liquid6 = GameObject.Find("Liquid 6");
		liquid7 = GameObject.Find("Liquid 7");
		liquid8 = GameObject.Find("Liquid 8");

		// Only liquid0 is tested. When it exists, the other eight liquids are expected to exist
		// too, each with a PlayerLiquidControl.
		if(liquid0)
		{
			liquid0PLC = liquid0.GetComponent<PlayerLiquidControl>();
			liquid1PLC = liquid1.GetComponent<PlayerLiquidControl>();
			liquid2PLC = liquid2.GetComponent<PlayerLiquidControl>();
			liquid3PLC = liquid3.GetComponent<PlayerLiquidControl>();
			liquid4PLC = liquid4.GetComponent<PlayerLiquidControl>();
			liquid5PLC = liquid5.GetComponent<PlayerLiquidControl>();
			liquid6PLC = liquid6.GetComponent<PlayerLiquidControl>();
			liquid7PLC = liquid7.GetComponent<PlayerLiquidControl>();
			liquid8PLC = liquid8.GetComponent<PlayerLiquidControl>();
		}

		companion = GameObject.Find("Companion");
		// Children 0 and 2 of the "Controls" object are taken as the left and right arrows. A
		// scene without an active "Controls" object would throw here.
		leftButton = GameObject.Find("Controls").transform.GetChild(0).gameObject;
		rightButton = GameObject.Find("Controls").transform.GetChild(2).gameObject;
		jumpButton = GameObject.Find("Jump Button");
		liquidButton = GameObject.Find("Liquid Button");
		steamButton = GameObject.Find("Steam Button");
		switchButton = GameObject.Find("Switch Button");
		summonButton = GameObject.Find("Summon Button");
		lp1MobileButton = GameObject.Find("Level Pack 1 Primary Button Mobile");

		// On mobile the pause button is shrunk to 0.8 scale and 50 by 50 units and moved 30 units
		// left and down. Buttons on the left side move 50 right, those on the right side move 50
		// left, and all of them move 30 up.
		if(runningOnMobile)
		{
			GameObject.Find("Pause Button").GetComponent<RectTransform>().localScale = new Vector3(0.8f, 0.8f, 0.8f);
			GameObject.Find("Pause Button").GetComponent<RectTransform>().sizeDelta = new Vector2(50f, 50f);
			GameObject.Find("Pause Button").transform.position += new Vector3(-30f, -30f);
			leftButton.transform.position += new Vector3(50f, 30f);
			rightButton.transform.position += new Vector3(50f, 30f);
			jumpButton.transform.position += new Vector3(-50f, 30f);
			liquidButton.transform.position += new Vector3(-50f, 30f);
			switchButton.transform.position += new Vector3(50f, 30f);
			steamButton.transform.position += new Vector3(-50f, 30f);
			summonButton.transform.position += new Vector3(-50f, 30f);
			// The three Companion Controls children get the same shifts as the main arrows and
			// jump button: children 0 and 2 to the right, child 1 to the left.
			GameObject.Find("Companion Controls").transform.GetChild(2).transform.position += new Vector3(50f, 30f);
			GameObject.Find("Companion Controls").transform.GetChild(0).transform.position += new Vector3(50f, 30f);
			GameObject.Find("Companion Controls").transform.GetChild(1).transform.position += new Vector3(-50f, 30f);
			GameObject.Find("Companion Time").GetComponent<RectTransform>().anchoredPosition = new Vector3(225f, 5f, 0);
		}

		// AbilitiesCheck runs only while the cat is the player, which at this point means no Real
		// Companion was found. Otherwise the static steam and summon flags keep whatever the
		// previous scene set, and switching, which has no liquid here to hand over, is locked. The
		// level pack 1 branches below clear catIsPlayer only after this call.
		if(catIsPlayer)
		{
			AbilitiesCheck();
		}
		else
		{
			// Without the cat as player, the switch is locked and the touch arrow group is
			// removed.
			switchAllowed = false;
			Destroy(GameObject.Find("Controls"));
		}	
		// Desktop play has no touch UI, so the arrow groups and the pause button are removed and
		// input comes from Update instead.
		if(!runningOnMobile)
		{
			Destroy(GameObject.Find("Controls"));
			Destroy(GameObject.Find("Companion Controls"));
			Destroy(GameObject.Find("Pause Button"));
		}
		// The Companion Time display is only useful when a Companion exists in the scene.
		if(!companion)
		{
			Destroy(GameObject.Find("Companion Time"));
		}
		if(SceneManager.GetActiveScene().name == "W4L1")
		{
			// Keeps the text's red, green and blue and sets alpha to 0, so the timer is still
			// there in W4L1 but invisible.
			GameObject.Find("Companion Time").GetComponent<Text>().color = new Color(GameObject.Find("Companion Time").GetComponent<Text>().color.r,GameObject.Find("Companion Time").GetComponent<Text>().color.g,GameObject.Find("Companion Time").GetComponent<Text>().color.b,0f);
		}

		// The pause screen is hidden by scaling it to zero instead of deactivating it, because
		// PauseButton and ResumeButton find it with GameObject.Find, which skips inactive objects.
		GameObject.Find("Pause Screen").GetComponent<RectTransform>().localScale = Vector3.zero;
		// Level pack 1 scenes choose the primary action that LevelPack1PrimaryButtonDown
		// dispatches: levels 1 to 10 get 0 (boost), 11 to 20 get 1 (jump), 21 to 30 get 2 (zeta).
		// For example, "LP1L14" gives 1.
		if(SceneManager.GetActiveScene().name == "LP1L1" || 
			SceneManager.GetActiveScene().name == "LP1L2" || 
			SceneManager.GetActiveScene().name == "LP1L3" || 
			SceneManager.GetActiveScene().name == "LP1L4" || 
			SceneManager.GetActiveScene().name == "LP1L5" || 
			SceneManager.GetActiveScene().name == "LP1L6" || 
			SceneManager.GetActiveScene().name == "LP1L7" || 
			SceneManager.GetActiveScene().name == "LP1L8" || 
			SceneManager.GetActiveScene().name == "LP1L9" || 
			SceneManager.GetActiveScene().name == "LP1L10")
		{
			catIsPlayer = false;
			levelPack1Primary = 0;
			// These scenes are played as the Real Companion, and the health display is removed.
			Destroy(GameObject.Find("Health"));
			if(!runningOnMobile)
			{
				// Off mobile, the whole parent group of the level pack 1 touch button is removed.
				Destroy(lp1MobileButton.GetComponent<RectTransform>().parent.gameObject);
			}
		}
		else if(SceneManager.GetActiveScene().name == "LP1L11" || 
			SceneManager.GetActiveScene().name == "LP1L12" || 
			SceneManager.GetActiveScene().name == "LP1L13" || 
			SceneManager.GetActiveScene().name == "LP1L14" || 
			SceneManager.GetActiveScene().name == "LP1L15" || 
			SceneManager.GetActiveScene().name == "LP1L16" || 
			SceneManager.GetActiveScene().name == "LP1L17" || 
			SceneManager.GetActiveScene().name == "LP1L18" || 
			SceneManager.GetActiveScene().name == "LP1L19" || 
			SceneManager.GetActiveScene().name == "LP1L20")
		{
			catIsPlayer = false;
			levelPack1Primary = 1;
			Destroy(GameObject.Find("Health"));
			if(runningOnMobile)
			{
				// On mobile, everything left in Start lives inside the desktop-only block, so
				// returning here skips nothing else.
				return;
			}
			Destroy(lp1MobileButton.GetComponent<RectTransform>().parent.gameObject);
		}
		else if(SceneManager.GetActiveScene().name == "LP1L21" || 
			SceneManager.GetActiveScene().name == "LP1L22" || 
			SceneManager.GetActiveScene().name == "LP1L23" || 
			SceneManager.GetActiveScene().name == "LP1L24" || 
			SceneManager.GetActiveScene().name == "LP1L25" || 
			SceneManager.GetActiveScene().name == "LP1L26" || 
			SceneManager.GetActiveScene().name == "LP1L27" || 
			SceneManager.GetActiveScene().name == "LP1L28" || 
			SceneManager.GetActiveScene().name == "LP1L29" || 
			SceneManager.GetActiveScene().name == "LP1L30")
		{
			catIsPlayer = false;
			levelPack1Primary = 2;
			Destroy(GameObject.Find("Health"));
			if(!runningOnMobile)
			{
				Destroy(lp1MobileButton.GetComponent<RectTransform>().parent.gameObject);
			}
		}
		else
		{
			// Outside level pack 1 the primary-action button group is removed on every platform.
			Destroy(lp1MobileButton.GetComponent<RectTransform>().parent.gameObject);
		}
		if(!runningOnMobile)
		{
			// Requires an active "Player Controls Manager" object holding PlayerControlsManager.
			PlayerControlsManager universalPcm = GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>();	
			// System.Enum.Parse throws when a stored string is not the name of a KeyCode member,
			// so every binding string must be an exact KeyCode name.
			leftKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.leftKeyboardKeyCode);
			rightKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.rightKeyboardKeyCode);
			jumpKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.jumpKeyboardKeyCode);
			liquidKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.liquidKeyboardKeyCode);
			steamKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.steamKeyboardKeyCode);
			switchKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.switchKeyboardKeyCode);
			summonKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.summonKeyboardKeyCode);
			pauseKeyboardKeyCode = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.pauseKeyboardKeyCode);
			leftKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.leftKeyboardKeyCodeSecondary);
			rightKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.rightKeyboardKeyCodeSecondary);
			jumpKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.jumpKeyboardKeyCodeSecondary);
			liquidKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.liquidKeyboardKeyCodeSecondary);
			steamKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.steamKeyboardKeyCodeSecondary);
			switchKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.switchKeyboardKeyCodeSecondary);
			summonKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.summonKeyboardKeyCodeSecondary);
			pauseKeyboardKeyCodeSecondary = (KeyCode) System.Enum.Parse(typeof (KeyCode), universalPcm.pauseKeyboardKeyCodeSecondary);
			// Controller bindings are kept as Input Manager button names and used without
			// conversion.
			jumpButtonController = universalPcm.jumpButtonController;
			liquidButtonController = universalPcm.liquidButtonController;
			steamButtonController = universalPcm.steamButtonController;
			switchButtonController = universalPcm.switchButtonController;
			summonButtonController = universalPcm.summonButtonController;
			pauseButtonController = universalPcm.pauseButtonController;
 		}
	}

	/// <summary>
	/// Runs the resume steps without restarting audio or releasing inputs. That restores timeScale,
	/// volume, the hidden pause screen and, after the frame, controlAllowed.
	/// </summary>
	public void DelayedAudioStart()
	{
		StartCoroutine(ResumeButton(false, false));
	}

	/// <summary>
	/// Polls keyboard and controller state once per frame and forwards it to the same handlers that
	/// perform each action. Down and up events are handled separately so that held actions end on
	/// release.
	/// </summary>
	public void Update()
	{
		if(switchAllowed)
		{
			// This check runs on every platform and before the movement checks. A direction still
			// held is therefore applied again to the new target in the same frame.
			if(Input.GetKeyDown(switchKeyboardKeyCode) || Input.GetKeyDown(switchKeyboardKeyCodeSecondary) || Input.GetButtonDown(switchButtonController))
			{
				SwitchControl();
			}
		}

		#region controller

		//If using controller
		if(!runningOnMobile)
		{
			// Any non-zero Move axis switches to controller mode. Any held key other than joystick
			// buttons 0 to 19 switches back to keyboard mode. With no input the mode stays as it
			// was.
			if(Input.GetAxis("Move") != 0)
			{
				usingController = true;
			}
			else if
			(
				Input.anyKey &&
				!Input.GetButton("joystick button 0") &&
				!Input.GetButton("joystick button 1") &&
				!Input.GetButton("joystick button 2") &&
				!Input.GetButton("joystick button 3") &&
				!Input.GetButton("joystick button 4") &&
				!Input.GetButton("joystick button 5") &&
				!Input.GetButton("joystick button 6") &&
				!Input.GetButton("joystick button 7") &&
				!Input.GetButton("joystick button 8") &&
				!Input.GetButton("joystick button 9") &&
				!Input.GetButton("joystick button 10") &&
				!Input.GetButton("joystick button 11") &&
				!Input.GetButton("joystick button 12") &&
				!Input.GetButton("joystick button 13") &&
				!Input.GetButton("joystick button 14") &&
				!Input.GetButton("joystick button 15") &&
				!Input.GetButton("joystick button 16") &&
				!Input.GetButton("joystick button 17") &&
				!Input.GetButton("joystick button 18") &&
				!Input.GetButton("joystick button 19")
			)
			{
				usingController = false;
			}
		}
		
		#endregion

		#region left, right, up, down, space

		//If using keyboard or controller

		//Left input
		if(!runningOnMobile)
		{
			// On the keyboard, left is ignored while the liquids are moving right, so of two held
			// keys the first one pressed wins. For example, holding right and then left keeps
			// moving right.
			if(catIsPlayer)
			{
				if
				(
					(usingController && Input.GetAxis("Move") < 0) ||
					(!usingController && (Input.GetKey(leftKeyboardKeyCode) || Input.GetKey(leftKeyboardKeyCodeSecondary)) && !liquid0PLC.goRight)
				)
				{
					// While the liquids are driven, LeftButton is called only once per press,
					// because the flag is already set from the first call. While the Companion is
					// driven, the liquid flag stays false, so the call repeats every frame the
					// input is held.
					if(!liquid0PLC.goLeft)
					{
						LeftButton();
						RightButtonUp();
					}
					else if(!controlPlayer)
					{
						LeftButton();
						RightButtonUp();
					}
				}
			}
			else if
			(
				(usingController && Input.GetAxis("Move") < 0) ||
				(!usingController && (Input.GetKey(leftKeyboardKeyCode) || Input.GetKey(leftKeyboardKeyCodeSecondary)))
			)
			{
				// The Real Companion gets its direction flags set directly every frame the input
				// is held, with the opposite direction cleared.
				realCompanion.GetComponent<RealCompanion>().goLeft = true;
				realCompanion.GetComponent<RealCompanion>().goRight = false;
			}

			//Right input
			if(catIsPlayer)
			{
				// Mirrors the left branch: on the keyboard, right is ignored while the liquids
				// move left.
				if
				(
					(usingController && Input.GetAxis("Move") > 0) ||
					(!usingController && (Input.GetKey(rightKeyboardKeyCode) || Input.GetKey(rightKeyboardKeyCodeSecondary)) && !liquid0PLC.goLeft)
				)
				{
					if(!liquid0PLC.goRight)
					{
						RightButton();
						LeftButtonUp();
					}
					else if(!controlPlayer)
					{
						RightButton();
						LeftButtonUp();
					}
				}
			}
			else if
			(
				(usingController && Input.GetAxis("Move") > 0) ||
				(!usingController && (Input.GetKey(rightKeyboardKeyCode) || Input.GetKey(rightKeyboardKeyCodeSecondary)))
			)
			{
				realCompanion.GetComponent<RealCompanion>().goRight = true;
				realCompanion.GetComponent<RealCompanion>().goLeft = false;
			}

			//Left and right input
			if
			(
				(usingController && Input.GetAxis("Move") == 0) ||
				(!usingController &&
				(
					Input.GetKeyUp(leftKeyboardKeyCode) ||
					Input.GetKeyUp(leftKeyboardKeyCodeSecondary) ||
					Input.GetKeyUp(rightKeyboardKeyCode) ||
					Input.GetKeyUp(rightKeyboardKeyCodeSecondary)
				))
			)
			{
				// With a controller this branch runs on every frame the axis rests at 0. With the
				// keyboard it runs on any frame one of the four direction keys is released, even
				// if another direction key is still held; that key then starts its direction again
				// on the next frame through the checks above.
				if(catIsPlayer)
				{
					if(controlPlayer)
					{
						// Only directions actually in progress are stopped, so idle controller
						// frames make no StopLeft or StopRight calls on the liquids.
						if(liquid0PLC.goRight)
						{
							RightButtonUp();
						}
						if(liquid0PLC.goLeft)
						{
							LeftButtonUp();
						}
					}
					else
					{
						// The Companion's flags are cleared unconditionally, since the liquid
						// flags do not track it.
						RightButtonUp();
						LeftButtonUp();
					}
				}
				else
				{
					if(!runningOnMobile)
					{
						// Releases both directions of the Real Companion.
						realCompanion.GetComponent<RealCompanion>().goLeft = false;
						realCompanion.GetComponent<RealCompanion>().goRight = false;
					}
				}
			}

			//Liquid input
			if
			(	
				(Input.GetKeyDown(liquidKeyboardKeyCode)) ||
				(Input.GetKeyDown(liquidKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonDown(liquidButtonController))
			)
			{
				// Liquid mode cannot start or end while steam is active. Steam mode has the
				// matching rule in SteamButton.
				if(!liquid0PLC.isSteam)
				{
					LiquidButton();
				}
			}

			if
			(
				(Input.GetKeyUp(liquidKeyboardKeyCode)) ||
				(Input.GetKeyUp(liquidKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonUp(liquidButtonController))
			)
			{
				if(!liquid0PLC.isSteam)
				{
					LiquidButtonUp();
				}
			}

			//Jump input
			if
			(
				(Input.GetKeyDown(jumpKeyboardKeyCode)) ||
				(Input.GetKeyDown(jumpKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonDown(jumpButtonController))
			)
			{
				// The same jump key also feeds LevelPack1PrimaryButtonDown below. JumpButton acts
				// only when the cat is the player and the level pack 1 handlers only when it is
				// not, so one press reaches one of them.
				JumpButton();
			}

			if
			(	
				(Input.GetKeyUp(jumpKeyboardKeyCode)) ||
				(Input.GetKeyUp(jumpKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonUp(jumpButtonController))
			)
			{
				JumpButtonUp();
			}
		}

		//If using keyboard or controller
		if(!runningOnMobile)
		{
			//Level pack 1
			if
			(
				(Input.GetKeyDown(jumpKeyboardKeyCode)) ||
				(Input.GetKeyDown(jumpKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonDown(jumpButtonController))
			)
			{
				// Dispatches the level pack 1 primary action chosen in Start from the scene name.
				LevelPack1PrimaryButtonDown();
			}

			if
			(
				(Input.GetKeyUp(jumpKeyboardKeyCode)) ||
				(Input.GetKeyUp(jumpKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonUp(jumpButtonController))
			)
			{
				// Only the zeta action (primary 2) has a release step.
				LevelPack1PrimaryButtonUp();
			}
		}

		//If using keyboard or controller
		if(!runningOnMobile)
		{
			//Steam input
			if(steamAllowed)
			{
				// Steam is read only when AbilitiesCheck allowed it for this scene.
				if
				(
					(Input.GetKeyDown(steamKeyboardKeyCode)) ||
					(Input.GetKeyDown(steamKeyboardKeyCodeSecondary)) ||
					(Input.GetButtonDown(steamButtonController))
				)
				{
					SteamButton();
				}

				if
				(
					(Input.GetKeyUp(steamKeyboardKeyCode)) ||
					(Input.GetKeyUp(steamKeyboardKeyCodeSecondary)) ||
					(Input.GetButtonUp(steamButtonController))
				)
				{
					SteamButtonUp();
				}
			}

			//Summon input
			if(summonAllowed)
			{
				// Summon has only a press action; releasing the key does nothing.
				if
				(
					(Input.GetKeyDown(summonKeyboardKeyCode)) ||
					(Input.GetKeyDown(summonKeyboardKeyCodeSecondary)) ||
					(Input.GetButtonDown(summonButtonController))
				)
				{
					SummonButton();
				}
			}

			//Pause input
			if
			(
				(Input.GetKeyDown(pauseKeyboardKeyCode)) ||
				(Input.GetKeyDown(pauseKeyboardKeyCodeSecondary)) ||
				(Input.GetButtonDown(pauseButtonController))
			)
			{
				// The pause key toggles: when paused it resumes with audio restarted and inputs
				// released, otherwise it pauses.
				if(paused)
				{
					StartCoroutine(ResumeButton(true, true));
				}
				else
				{
					PauseButton();
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Releases every held action so nothing stays active across a pause. The left and right
	/// releases of the liquids require controlAllowed. They take effect in PauseButton, which calls
	/// this before taking control, but not in ResumeButton, where control is restored only at the
	/// end of the frame. The liquid, steam and jump releases have no such check.
	/// </summary>
	public void ForceInputEnd()
	{
		LeftButtonUp();
		RightButtonUp();
		JumpButtonUp();
		LiquidButtonUp();
		SteamButtonUp();
	}

	/// <summary>
	/// Moves control between the liquids and the Companion. All motion and mode flags are cleared
	/// first, so neither side keeps moving or stays in steam or liquid mode after the handover.
	/// </summary>
	public void SwitchControl()
	{
		// Every flag is written on all nine liquids, keeping the rule that liquid0PLC stands for
		// the whole group.
		liquid0PLC.goLeft = false;
		liquid1PLC.goLeft = false; 
		liquid2PLC.goLeft = false;
		liquid3PLC.goLeft = false;
		liquid4PLC.goLeft = false;
		liquid5PLC.goLeft = false;
		liquid6PLC.goLeft = false;
		liquid7PLC.goLeft = false;
		liquid8PLC.goLeft = false;
		
		liquid0PLC.goRight = false;
		liquid1PLC.goRight = false; 
		liquid2PLC.goRight = false;
		liquid3PLC.goRight = false;
		liquid4PLC.goRight = false;
		liquid5PLC.goRight = false;
		liquid6PLC.goRight = false;
		liquid7PLC.goRight = false;
		liquid8PLC.goRight = false;

		liquid0PLC.isSteam = false;
		liquid1PLC.isSteam = false; 
		liquid2PLC.isSteam = false;
		liquid3PLC.isSteam = false;
		liquid4PLC.isSteam = false;
		liquid5PLC.isSteam = false;
		liquid6PLC.isSteam = false;
		liquid7PLC.isSteam = false;
		liquid8PLC.isSteam = false;

		liquid0PLC.isLiquid = false;
		liquid1PLC.isLiquid = false; 
		liquid2PLC.isLiquid = false;
		liquid3PLC.isLiquid = false;
		liquid4PLC.isLiquid = false;
		liquid5PLC.isLiquid = false;
		liquid6PLC.isLiquid = false;
		liquid7PLC.isLiquid = false;
		liquid8PLC.isLiquid = false;

		// Requires an active "Companion" object with a Companion component whenever switching is
		// possible.
		companion.GetComponent<Companion>().goLeft = false;
		companion.GetComponent<Companion>().goRight = false;

		if(controlPlayer)
		{
			// When handing control to the Companion, the camera follows it, the Companion may
			// move, and the ability buttons are hidden. The switch button stays enabled so the
			// player can switch back.
			GameObject.Find("Main Camera").GetComponent<FollowPlayer>().player = companion.transform;
			companion.GetComponent<Companion>().movementAllowed = true;

			DisableSteamButton();
			DisableJumpButton();
			DisableLiquidButton();
			DisableSummonButton();

			controlPlayer = false;
			// Returns the liquids to their default colour, with the same LerpColors call used when
			// liquid or steam mode ends.
			LerpColors(PlayerLiquidControl.defaultColor, 1);

		}
		else
		{
			// When returning to the liquids, the camera follows liquid0 and the Companion is
			// frozen.
			GameObject.Find("Main Camera").GetComponent<FollowPlayer>().player = liquid0.transform;
			companion.GetComponent<Companion>().movementAllowed = false;

			EnableSteamButton();
			EnableJumpButton();
			EnableLiquidButton();
			EnableSummonButton();

			// In W7L1 the steam button stays hidden while "Steam Ring Loss" has no BoxCollider2D;
			// Unity's bool conversion makes a missing component compare equal to false. The scene
			// must contain an active "Steam Ring Loss" object.
			if(SceneManager.GetActiveScene().name == "W7L1" && GameObject.Find("Steam Ring Loss").GetComponent<BoxCollider2D>() == false)
			{
				DisableSteamButton();
			}
			else
			{
				// Outside that case the scene rules run again, overriding the four Enable calls
				// above with the per-scene ability flags and buttons.
				AbilitiesCheck();
			}

			controlPlayer = true;
		}
	}

	/// <summary>
	/// Each Enable or Disable helper switches the button's Image, its Button and a text object
	/// found by name. A "Jump Button Text" object must exist whenever the jump button does.
	/// </summary>
	public void EnableJumpButton()
	{
		if(jumpButton)
		{
			jumpButton.GetComponent<Image>().enabled = true;
			jumpButton.GetComponent<Button>().enabled = true;
			// Only components are switched off, never the GameObject, because GameObject.Find
			// would not find an inactive text object when the button is enabled again.
			GameObject.Find("Jump Button Text").GetComponent<Text>().enabled = true;
		}
	}

	public void DisableJumpButton()
	{
		if(jumpButton)
		{
			jumpButton.GetComponent<Image>().enabled = false;
			jumpButton.GetComponent<Button>().enabled = false;
			GameObject.Find("Jump Button Text").GetComponent<Text>().enabled = false;
		}
	}

	/// <summary>
	/// Same pattern as the jump button, for the liquid button and its "Liquid Button Text".
	/// </summary>
	public void EnableLiquidButton()
	{
		if(liquidButton)
		{
			liquidButton.GetComponent<Image>().enabled = true;
			liquidButton.GetComponent<Button>().enabled = true;
			GameObject.Find("Liquid Button Text").GetComponent<Text>().enabled = true;
		}
	}

	public void DisableLiquidButton()
	{
		if(liquidButton)
		{
			liquidButton.GetComponent<Image>().enabled = false;
			liquidButton.GetComponent<Button>().enabled = false;
			GameObject.Find("Liquid Button Text").GetComponent<Text>().enabled = false;
		}
	}

	public void EnableSteamButton()
	{
		if(steamButton)
		{
			steamButton.GetComponent<Image>().enabled = true;
			steamButton.GetComponent<Button>().enabled = true;
			GameObject.Find("Steam Button Text").GetComponent<Text>().enabled = true;
		}
	}

	public void DisableSteamButton()
	{
		if(steamButton)
		{
			steamButton.GetComponent<Image>().enabled = false;
			steamButton.GetComponent<Button>().enabled = false;
			GameObject.Find("Steam Button Text").GetComponent<Text>().enabled = false;
		}
	}

	/// <summary>
	/// Same pattern for the switch button. AbilitiesCheck calls this pair together with changes to
	/// switchAllowed.
	/// </summary>
	public void EnableSwitchButton()
	{
		if(switchButton)
		{
			switchButton.GetComponent<Image>().enabled = true;
			switchButton.GetComponent<Button>().enabled = true;
			GameObject.Find("Switch Button Text").GetComponent<Text>().enabled = true;
		}
	}

	public void DisableSwitchButton()
	{
		if(switchButton)
		{
			switchButton.GetComponent<Image>().enabled = false;
			switchButton.GetComponent<Button>().enabled = false;
			GameObject.Find("Switch Button Text").GetComponent<Text>().enabled = false;
		}
	}

	public void EnableSummonButton()
	{
		if(summonButton)
		{
			summonButton.GetComponent<Image>().enabled = true;
			summonButton.GetComponent<Button>().enabled = true;
			GameObject.Find("Summon Button Text").GetComponent<Text>().enabled = true;
		}
	}

	public void DisableSummonButton()
	{
		if(summonButton)
		{
			summonButton.GetComponent<Image>().enabled = false;
			summonButton.GetComponent<Button>().enabled = false;
			GameObject.Find("Summon Button Text").GetComponent<Text>().enabled = false;
		}
	}

	/// <summary>
	/// Starts leftward movement for whichever target is active. The Real Companion path does not
	/// check controlAllowed.
	/// </summary>
	public void LeftButton()
	{
		if(catIsPlayer)
		{
			if(controlAllowed == true)
			{
				if(controlPlayer)
				{
					// The test on liquid0's flag limits the push below to the moment movement
					// starts, not every frame the input is held.
					if(liquid0PLC.goLeft == false)
					{
						liquid0PLC.goLeft = true;
						liquid1PLC.goLeft = true;
						liquid2PLC.goLeft = true;
						liquid3PLC.goLeft = true;
						liquid4PLC.goLeft = true;
						liquid5PLC.goLeft = true;
						liquid6PLC.goLeft = true;
						liquid7PLC.goLeft = true;
						liquid8PLC.goLeft = true;

						// Each rigidbody gets one force of magnitude startForce (0.5 by default)
						// along x, in ForceMode2D.Force, as a start-up push on top of whatever
						// PlayerLiquidControl does while goLeft is set.
						liquid0.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid1.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid2.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid3.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid4.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid5.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid6.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid7.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
						liquid8.GetComponent<Rigidbody2D>().AddForce(new Vector2(startForce, 0), ForceMode2D.Force);
					}
				}
				else
				{
					// Driving the Companion only sets its direction flag; the liquids are not
					// touched.
					companion.GetComponent<Companion>().goLeft = true;
				}
			}
		}
		else
		{
			realCompanion.GetComponent<RealCompanion>().goLeft = true;
		}	
	}

	/// <summary>
	/// StopLeft is called on each liquid while goLeft is still true, and the flags are cleared
	/// afterwards.
	/// </summary>
	public void LeftButtonUp()
	{
		if(catIsPlayer)
		{
			if(controlPlayer)
			{
				if(controlAllowed == true)
				{
					liquid0PLC.StopLeft();
					liquid1PLC.StopLeft();
					liquid2PLC.StopLeft();
					liquid3PLC.StopLeft();
					liquid4PLC.StopLeft();
					liquid5PLC.StopLeft();
					liquid6PLC.StopLeft();
					liquid7PLC.StopLeft();
					liquid8PLC.StopLeft();

					liquid0PLC.goLeft = false;
					liquid1PLC.goLeft = false;
					liquid2PLC.goLeft = false;
					liquid3PLC.goLeft = false;
					liquid4PLC.goLeft = false;
					liquid5PLC.goLeft = false;
					liquid6PLC.goLeft = false;
					liquid7PLC.goLeft = false;
					liquid8PLC.goLeft = false;
				}
			}
			else
			{
				companion.GetComponent<Companion>().goLeft = false;
			}
		}
		else
		{
			realCompanion.GetComponent<RealCompanion>().goLeft = false;
		}	
	}

	/// <summary>
	/// Same as LeftButton for the right direction, with a push of startForce along x in the
	/// opposite sign.
	/// </summary>
	public void RightButton()
	{
		if(catIsPlayer)
		{
			if(controlAllowed == true)
			{
				if(controlPlayer)
				{
					if(liquid0PLC.goRight == false)
					{
						liquid0PLC.goRight = true;
						liquid1PLC.goRight = true;
						liquid2PLC.goRight = true;
						liquid3PLC.goRight = true;
						liquid4PLC.goRight = true;
						liquid5PLC.goRight = true;
						liquid6PLC.goRight = true;
						liquid7PLC.goRight = true;
						liquid8PLC.goRight = true;

						liquid0.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid1.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid2.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid3.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid4.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid5.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid6.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid7.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
						liquid8.GetComponent<Rigidbody2D>().AddForce(new Vector2(-startForce, 0), ForceMode2D.Force);
					}
				}
				else
				{
					companion.GetComponent<Companion>().goRight = true;
				}
			}
		}
		else
		{
			realCompanion.GetComponent<RealCompanion>().goRight = true;
		}	
	}

	/// <summary>
	/// Same as LeftButtonUp for the right direction: StopRight runs first, then the flags are
	/// cleared.
	/// </summary>
	public void RightButtonUp()
	{
		if(catIsPlayer)
		{
			if(controlPlayer)
			{
				if(controlAllowed == true)
				{
					liquid0PLC.StopRight();
					liquid1PLC.StopRight();
					liquid2PLC.StopRight();
					liquid3PLC.StopRight();
					liquid4PLC.StopRight();
					liquid5PLC.StopRight();
					liquid6PLC.StopRight();
					liquid7PLC.StopRight();
					liquid8PLC.StopRight();

					liquid0PLC.goRight = false;
					liquid1PLC.goRight = false;
					liquid2PLC.goRight = false;
					liquid3PLC.goRight = false;
					liquid4PLC.goRight = false;
					liquid5PLC.goRight = false;
					liquid6PLC.goRight = false;
					liquid7PLC.goRight = false;
					liquid8PLC.goRight = false;
				}
			}
			else
			{
				companion.GetComponent<Companion>().goRight = false;
			}
		}
		else
		{
			realCompanion.GetComponent<RealCompanion>().goRight = false;
		}	
	}

	/// <summary>
	/// Passes the colour and the scaleFeatures value to every liquid. Entering liquid or steam mode
	/// passes 0; returning to the default colour passes 1.
	/// </summary>
	public void LerpColors(Color colorToLerpTo, int scaleFeatures)
	{
		liquid0PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid1PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid2PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid3PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid4PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid5PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid6PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid7PLC.LerpColors(colorToLerpTo, scaleFeatures);
		liquid8PLC.LerpColors(colorToLerpTo, scaleFeatures);
	}

	/// <summary>
	/// Liquid mode needs control to be allowed and the liquids to be driven, and it cannot start
	/// while steam mode is on.
	/// </summary>
	public void LiquidButton()
	{
		if(controlAllowed == true)
		{
			if(controlPlayer && catIsPlayer)
			{
				if(liquid0PLC.isSteam == false)
				{
					// With metaballs enabled, the metaball variant of the liquid colour is used;
					// otherwise the plain liquid colour is used.
					if(useMetaballs == true)
					{
						LerpColors(liquid0PLC.liquidMetaColor, 0);
					}
					else
					{
						LerpColors(liquid0PLC.liquidColor, 0);
					}

					liquid0PLC.isLiquid = true;
					liquid1PLC.isLiquid = true;
					liquid2PLC.isLiquid = true;
					liquid3PLC.isLiquid = true;
					liquid4PLC.isLiquid = true;
					liquid5PLC.isLiquid = true;
					liquid6PLC.isLiquid = true;
					liquid7PLC.isLiquid = true;
					liquid8PLC.isLiquid = true;
				}
			}
		}
	}

	/// <summary>
	/// There is no controlAllowed check here, so this still ends liquid mode when ResumeButton
	/// calls ForceInputEnd before control is restored.
	/// </summary>
	public void LiquidButtonUp()
	{
		if(controlPlayer && catIsPlayer)
		{
			if(liquid0PLC.isLiquid == true)
			{
				LerpColors(PlayerLiquidControl.defaultColor, 1);

				liquid0PLC.isLiquid = false;
				liquid1PLC.isLiquid = false;
				liquid2PLC.isLiquid = false;
				liquid3PLC.isLiquid = false;
				liquid4PLC.isLiquid = false;
				liquid5PLC.isLiquid = false;
				liquid6PLC.isLiquid = false;
				liquid7PLC.isLiquid = false;
				liquid8PLC.isLiquid = false;
			}
		}
	}

	/// <summary>
	/// Jumping requires control, the liquids being driven, no pause, and at least one entry of
	/// takeJumpCommand set.
	/// </summary>
	public void JumpButton()
	{
		if(controlAllowed == true)
		{
			if(catIsPlayer && controlPlayer)
			{
				// A single true entry out of the nine is enough to make all nine liquids jump.
				if(takeJumpCommand[0] || takeJumpCommand[1] || takeJumpCommand[2] || takeJumpCommand[3] || takeJumpCommand[4] || takeJumpCommand[5] || takeJumpCommand[6] || takeJumpCommand[7] || takeJumpCommand[8])
				{
					if(!paused)
					{
						liquid0.GetComponent<PlayerJump>().Jump();
						liquid1.GetComponent<PlayerJump>().Jump();
						liquid2.GetComponent<PlayerJump>().Jump();
						liquid3.GetComponent<PlayerJump>().Jump();
						liquid4.GetComponent<PlayerJump>().Jump();
						liquid5.GetComponent<PlayerJump>().Jump();
						liquid6.GetComponent<PlayerJump>().Jump();
						liquid7.GetComponent<PlayerJump>().Jump();
						liquid8.GetComponent<PlayerJump>().Jump();
						// climbing stays true on every liquid until JumpButtonUp clears it.
						liquid0.GetComponent<PlayerJump>().climbing = true;
						liquid1.GetComponent<PlayerJump>().climbing = true;
						liquid2.GetComponent<PlayerJump>().climbing = true;
						liquid3.GetComponent<PlayerJump>().climbing = true;
						liquid4.GetComponent<PlayerJump>().climbing = true;
						liquid5.GetComponent<PlayerJump>().climbing = true;
						liquid6.GetComponent<PlayerJump>().climbing = true;
						liquid7.GetComponent<PlayerJump>().climbing = true;
						liquid8.GetComponent<PlayerJump>().climbing = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears climbing on all nine liquids, whatever happened on the press.
	/// </summary>
	public void JumpButtonUp()
	{
		if(controlPlayer && catIsPlayer)
		{
			liquid0.GetComponent<PlayerJump>().climbing = false;
			liquid1.GetComponent<PlayerJump>().climbing = false;
			liquid2.GetComponent<PlayerJump>().climbing = false;
			liquid3.GetComponent<PlayerJump>().climbing = false;
			liquid4.GetComponent<PlayerJump>().climbing = false;
			liquid5.GetComponent<PlayerJump>().climbing = false;
			liquid6.GetComponent<PlayerJump>().climbing = false;
			liquid7.GetComponent<PlayerJump>().climbing = false;
			liquid8.GetComponent<PlayerJump>().climbing = false;
		}
	}

	/// <summary>
	/// WaitForSeconds resumes no earlier than the next frame, so all nine entries set during the
	/// first frame are cleared.
	/// </summary>
	public IEnumerator DisableJump()
	{
		yield return new WaitForSeconds(0.001f);
		// The array was created in Start before this coroutine began, so all nine indices exist.
		for (int i = 0; i < 9; i++)
		{
			takeJumpCommand[i] = false;
		}
	}

	/// <summary>
	/// Steam mode has the same gates as JumpButton except takeJumpCommand, and it cannot start
	/// while liquid mode is on.
	/// </summary>
	public void SteamButton()
	{
		if(controlAllowed == true)
		{
			if(controlPlayer && catIsPlayer && !paused)
			{
				if(liquid0PLC.isLiquid == false)
				{
					if(useMetaballs == true)
					{
						LerpColors(liquid0PLC.steamMetaColor, 0);
					}
					else
					{
						LerpColors(liquid0PLC.steamColor, 0);
					}

					liquid0PLC.isSteam = true;
					liquid1PLC.isSteam = true;
					liquid2PLC.isSteam = true;
					liquid3PLC.isSteam = true;
					liquid4PLC.isSteam = true;
					liquid5PLC.isSteam = true;
					liquid6PLC.isSteam = true;
					liquid7PLC.isSteam = true;
					liquid8PLC.isSteam = true;
				}
			}
		}
	}

	public void SteamButtonUp()
	{
		if(controlPlayer && catIsPlayer)
		{
			if(liquid0PLC.isSteam == true)
			{
				LerpColors(PlayerLiquidControl.defaultColor, 1);

				liquid0PLC.isSteam = false;
				liquid1PLC.isSteam = false;
				liquid2PLC.isSteam = false;
				liquid3PLC.isSteam = false;
				liquid4PLC.isSteam = false;
				liquid5PLC.isSteam = false;
				liquid6PLC.isSteam = false;
				liquid7PLC.isSteam = false;
				liquid8PLC.isSteam = false;
			}
		}
	}

	/// <summary>
	/// Only one summon may exist at a time: GameObject.Find of the "(Clone)" name Unity gives
	/// instantiated copies returns nothing until that object is gone.
	/// </summary>
	public void SummonButton()
	{
		if(controlAllowed == true)
		{
			if(catIsPlayer && GameObject.Find("Player Bomb(Clone)") == false)
			{
				liquid0.GetComponent<PlayerBombSummon>().Summon();
				// Ends liquid mode right after summoning, if it was active.
				LiquidButtonUp();
			}
		}
	}

	/// <summary>
	/// levelPack1Primary is set in Start: 0 boosts, 1 jumps, 2 holds zeta. Any other value does
	/// nothing.
	/// </summary>
	public void LevelPack1PrimaryButtonDown()
	{
		if(levelPack1Primary == 0)
		{
			CompanionBoostButton();
		}
		else if(levelPack1Primary == 1)
		{
			CompanionJumpButton();
		}
		else if(levelPack1Primary == 2)
		{
			CompanionZetaButton();
		}
	}

	public void LevelPack1PrimaryButtonUp()
	{
		if(levelPack1Primary == 2)
		{
			CompanionZetaButtonUp();
		}
	}

	/// <summary>
	/// The three companion actions act only when the Real Companion is the player.
	/// </summary>
	public void CompanionBoostButton()
	{
		if(controlAllowed && !catIsPlayer)
		{
			// The coroutine runs on this object, so it keeps running only while this component's
			// object stays active.
			StartCoroutine(realCompanion.GetComponent<RealCompanion>().Boost());
		}
	}

	public void CompanionJumpButton()
	{
		if(controlAllowed && !catIsPlayer)
		{
			StartCoroutine(realCompanion.GetComponent<RealCompanion>().Jump());
		}
	}

	/// <summary>
	/// zeta stays at 1 while the key is held and returns to 0 in CompanionZetaButtonUp.
	/// </summary>
	public void CompanionZetaButton()
	{
		if(controlAllowed && !catIsPlayer)
		{
			realCompanion.GetComponent<RealCompanion>().zeta = 1;
		}
	}

	public void CompanionZetaButtonUp()
	{
		if(controlAllowed && !catIsPlayer)
		{
			realCompanion.GetComponent<RealCompanion>().zeta = 0;
		}
	}

	/// <summary>
	/// Sets the steam, switch and summon flags and their buttons from three lists of scene names;
	/// each listed scene locks that ability. For example, "W2L5" allows steam but locks switch and
	/// summon, and "W7L5" locks only steam.
	/// </summary>
	public void AbilitiesCheck()
	{
		// Scenes in this list lose steam; every other scene gets it.
		if(
			SceneManager.GetActiveScene().name == "W1L1" ||
			SceneManager.GetActiveScene().name == "W1L2" ||
			SceneManager.GetActiveScene().name == "W1L3" ||
			SceneManager.GetActiveScene().name == "W1L4" ||
			SceneManager.GetActiveScene().name == "W1L5" ||
			SceneManager.GetActiveScene().name == "W1L6" ||
			SceneManager.GetActiveScene().name == "W1L7" ||
			SceneManager.GetActiveScene().name == "W1L8" ||
			SceneManager.GetActiveScene().name == "W1L9" ||
			SceneManager.GetActiveScene().name == "W1L10" ||
			SceneManager.GetActiveScene().name == "W2L1" ||
			SceneManager.GetActiveScene().name == "W7L2" ||
			SceneManager.GetActiveScene().name == "W7L3" ||
			SceneManager.GetActiveScene().name == "W7L4" ||
			SceneManager.GetActiveScene().name == "W7L5" ||
			SceneManager.GetActiveScene().name == "W7L6" ||
			SceneManager.GetActiveScene().name == "W7L7" ||
			SceneManager.GetActiveScene().name == "W7L8" ||
			SceneManager.GetActiveScene().name == "W7L9" ||
			SceneManager.GetActiveScene().name == "W7L10" ||
			SceneManager.GetActiveScene().name == "W8L1" ||
			SceneManager.GetActiveScene().name == "W8L2" ||
			SceneManager.GetActiveScene().name == "W8L3" ||
			SceneManager.GetActiveScene().name == "W8L4" ||
			SceneManager.GetActiveScene().name == "W8L5" ||
			SceneManager.GetActiveScene().name == "W8L6" ||
			SceneManager.GetActiveScene().name == "W8L7" ||
			SceneManager.GetActiveScene().name == "W8L8" ||
			SceneManager.GetActiveScene().name == "W8L9" ||
			SceneManager.GetActiveScene().name == "W8L10" ||
			SceneManager.GetActiveScene().name == "W9L1" ||
			SceneManager.GetActiveScene().name == "W9L2" ||
			SceneManager.GetActiveScene().name == "W9L3" ||
			SceneManager.GetActiveScene().name == "W9L4" ||
			SceneManager.GetActiveScene().name == "W9L5" ||
			SceneManager.GetActiveScene().name == "W9L6" ||
			SceneManager.GetActiveScene().name == "W9L7" ||
			SceneManager.GetActiveScene().name == "W9L8" ||
			SceneManager.GetActiveScene().name == "W9L9" ||
			SceneManager.GetActiveScene().name == "W9L10" ||
			SceneManager.GetActiveScene().name == "LP2L1" ||
			SceneManager.GetActiveScene().name == "LP2L7" ||
			SceneManager.GetActiveScene().name == "LP2L8" ||
			SceneManager.GetActiveScene().name == "LP2L9" ||
			SceneManager.GetActiveScene().name == "LP2L10"
		)
		{
			DisableSteamButton();
			steamAllowed = false;
		}
		else
		{
			steamAllowed = true;
			EnableSteamButton();
		}

		// Scenes in this list lose switching, except W4L1, which is checked again below.
		if(SceneManager.GetActiveScene().name == "W1L1" ||
			SceneManager.GetActiveScene().name == "W1L2" ||
			SceneManager.GetActiveScene().name == "W1L3" ||
			SceneManager.GetActiveScene().name == "W1L4" ||
			SceneManager.GetActiveScene().name == "W1L5" ||
			SceneManager.GetActiveScene().name == "W1L6" ||
			SceneManager.GetActiveScene().name == "W1L7" ||
			SceneManager.GetActiveScene().name == "W1L8" ||
			SceneManager.GetActiveScene().name == "W1L9" ||
			SceneManager.GetActiveScene().name == "W1L10" ||
			SceneManager.GetActiveScene().name == "W2L1" ||
			SceneManager.GetActiveScene().name == "W2L2" ||
			SceneManager.GetActiveScene().name == "W2L3" ||
			SceneManager.GetActiveScene().name == "W2L4" ||
			SceneManager.GetActiveScene().name == "W2L5" ||
			SceneManager.GetActiveScene().name == "W2L6" ||
			SceneManager.GetActiveScene().name == "W2L7" ||
			SceneManager.GetActiveScene().name == "W2L8" ||
			SceneManager.GetActiveScene().name == "W2L9" ||
			SceneManager.GetActiveScene().name == "W2L10" ||
			SceneManager.GetActiveScene().name == "W3L1" ||
			SceneManager.GetActiveScene().name == "W3L2" ||
			SceneManager.GetActiveScene().name == "W3L3" ||
			SceneManager.GetActiveScene().name == "W3L4" ||
			SceneManager.GetActiveScene().name == "W3L5" ||
			SceneManager.GetActiveScene().name == "W3L6" ||
			SceneManager.GetActiveScene().name == "W3L7" ||
			SceneManager.GetActiveScene().name == "W3L8" ||
			SceneManager.GetActiveScene().name == "W3L9" ||
			SceneManager.GetActiveScene().name == "W3L10" ||
			SceneManager.GetActiveScene().name == "W4L1" ||
			SceneManager.GetActiveScene().name == "W8L2" ||
			SceneManager.GetActiveScene().name == "W8L3" ||
			SceneManager.GetActiveScene().name == "W8L4" ||
			SceneManager.GetActiveScene().name == "W8L5" ||
			SceneManager.GetActiveScene().name == "W8L6" ||
			SceneManager.GetActiveScene().name == "W8L7" ||
			SceneManager.GetActiveScene().name == "W8L8" ||
			SceneManager.GetActiveScene().name == "W8L9" ||
			SceneManager.GetActiveScene().name == "W8L10" ||
			SceneManager.GetActiveScene().name == "W9L1" ||
			SceneManager.GetActiveScene().name == "W9L2" ||
			SceneManager.GetActiveScene().name == "W9L3" ||
			SceneManager.GetActiveScene().name == "W9L4" ||
			SceneManager.GetActiveScene().name == "W9L5" ||
			SceneManager.GetActiveScene().name == "W9L6" ||
			SceneManager.GetActiveScene().name == "W9L7" ||
			SceneManager.GetActiveScene().name == "W9L8" ||
			SceneManager.GetActiveScene().name == "W9L9" ||
			SceneManager.GetActiveScene().name == "W9L10" ||
			SceneManager.GetActiveScene().name == "LP2L1" ||
			SceneManager.GetActiveScene().name == "LP2L8" ||
			SceneManager.GetActiveScene().name == "LP2L9" ||
			SceneManager.GetActiveScene().name == "LP2L10"
		)
		{
			// In W4L1 switching stays locked while "Steam Ring" still has a BoxCollider2D and
			// opens once the collider is gone. That object must be active in W4L1 when this runs.
			if(SceneManager.GetActiveScene().name == "W4L1")
			{
				if(GameObject.Find("Steam Ring").GetComponent<BoxCollider2D>())
				{
					DisableSwitchButton();
					switchAllowed = false;
				}
				else
				{
					EnableSwitchButton();
					switchAllowed = true;
				}
			}
			else
			{
				DisableSwitchButton();
				switchAllowed = false;
			}
		}
		else
		{
			switchAllowed = true;
			EnableSwitchButton();
		}

		// Scenes in this list lose summoning; every other scene gets it.
		if(SceneManager.GetActiveScene().name == "W1L1" ||
			SceneManager.GetActiveScene().name == "W1L2" ||
			SceneManager.GetActiveScene().name == "W1L3" ||
			SceneManager.GetActiveScene().name == "W1L4" ||
			SceneManager.GetActiveScene().name == "W1L5" ||
			SceneManager.GetActiveScene().name == "W1L6" ||
			SceneManager.GetActiveScene().name == "W1L7" ||
			SceneManager.GetActiveScene().name == "W1L8" ||
			SceneManager.GetActiveScene().name == "W1L9" ||
			SceneManager.GetActiveScene().name == "W1L10" ||
			SceneManager.GetActiveScene().name == "W2L1" ||
			SceneManager.GetActiveScene().name == "W2L2" ||
			SceneManager.GetActiveScene().name == "W2L3" ||
			SceneManager.GetActiveScene().name == "W2L4" ||
			SceneManager.GetActiveScene().name == "W2L5" ||
			SceneManager.GetActiveScene().name == "W2L6" ||
			SceneManager.GetActiveScene().name == "W2L7" ||
			SceneManager.GetActiveScene().name == "W2L8" ||
			SceneManager.GetActiveScene().name == "W2L9" ||
			SceneManager.GetActiveScene().name == "W2L10" ||
			SceneManager.GetActiveScene().name == "W3L1" ||
			SceneManager.GetActiveScene().name == "W3L2" ||
			SceneManager.GetActiveScene().name == "W3L3" ||
			SceneManager.GetActiveScene().name == "W3L4" ||
			SceneManager.GetActiveScene().name == "W3L5" ||
			SceneManager.GetActiveScene().name == "W3L6" ||
			SceneManager.GetActiveScene().name == "W3L7" ||
			SceneManager.GetActiveScene().name == "W3L8" ||
			SceneManager.GetActiveScene().name == "W3L9" ||
			SceneManager.GetActiveScene().name == "W3L10" ||
			SceneManager.GetActiveScene().name == "W4L1" ||
			SceneManager.GetActiveScene().name == "W4L2" ||
			SceneManager.GetActiveScene().name == "W4L3" ||
			SceneManager.GetActiveScene().name == "W4L4" ||
			SceneManager.GetActiveScene().name == "W4L5" ||
			SceneManager.GetActiveScene().name == "W4L6" ||
			SceneManager.GetActiveScene().name == "W4L7" ||
			SceneManager.GetActiveScene().name == "W4L8" ||
			SceneManager.GetActiveScene().name == "W4L9" ||
			SceneManager.GetActiveScene().name == "W4L10" ||
			SceneManager.GetActiveScene().name == "W5L1" ||
			SceneManager.GetActiveScene().name == "W5L2" ||
			SceneManager.GetActiveScene().name == "W5L3" ||
			SceneManager.GetActiveScene().name == "W5L4" ||
			SceneManager.GetActiveScene().name == "W5L5" ||
			SceneManager.GetActiveScene().name == "W5L6" ||
			SceneManager.GetActiveScene().name == "W5L7" ||
			SceneManager.GetActiveScene().name == "W5L8" ||
			SceneManager.GetActiveScene().name == "W5L9" ||
			SceneManager.GetActiveScene().name == "W5L10" ||
			SceneManager.GetActiveScene().name == "W6L1" ||
			SceneManager.GetActiveScene().name == "W9L2" ||
			SceneManager.GetActiveScene().name == "W9L3" ||
			SceneManager.GetActiveScene().name == "W9L4" ||
			SceneManager.GetActiveScene().name == "W9L5" ||
			SceneManager.GetActiveScene().name == "W9L6" ||
			SceneManager.GetActiveScene().name == "W9L7" ||
			SceneManager.GetActiveScene().name == "W9L8" ||
			SceneManager.GetActiveScene().name == "W9L9" ||
			SceneManager.GetActiveScene().name == "W9L10" ||
			SceneManager.GetActiveScene().name == "LP2L1" ||
			SceneManager.GetActiveScene().name == "LP2L2" ||
			SceneManager.GetActiveScene().name == "LP2L3" ||
			SceneManager.GetActiveScene().name == "LP2L4" ||
			SceneManager.GetActiveScene().name == "LP2L5" ||
			SceneManager.GetActiveScene().name == "LP2L9" ||
			SceneManager.GetActiveScene().name == "LP2L10"
		)
		{
			DisableSummonButton();
			summonAllowed = false;
		}
		else
		{
			summonAllowed = true;
			EnableSummonButton();
		}
	}

	/// <summary>
	/// Freezes play and shows the pause screen. Calling it while already paused does nothing.
	/// </summary>
	public void PauseButton()
	{
		if(paused == false)
		{
			paused = true;
			// Releases held inputs while controlAllowed still has its old value, so the left and
			// right releases can act before control is taken below.
			ForceInputEnd();

			// Records whether control was already withheld, so that resuming does not grant
			// control that something else had taken away.
			if(controlAllowed == false)
			{
				controlNotAllowedAtStartOfPause = true;
			}
			else
			{
				controlNotAllowedAtStartOfPause = false;
				controlAllowed = false;
			}

			// With timeScale at 0, physics and time-scaled motion stop. Input polling in Update
			// still runs, which is how the pause key can resume.
			Time.timeScale = 0f;
			// The screen is shown by restoring scale 1, as the counterpart of the zero scale set
			// in Start.
			GameObject.Find("Pause Screen").GetComponent<RectTransform>().localScale = Vector3.one;
			
			// Each music source found is paused and the listener volume is dropped to 0.
			// ResumeButton restores the volume unless sound is muted.
			if(GameObject.Find("Music(Clone)"))
			{
				GameObject.Find("Music(Clone)").GetComponent<AudioSource>().Pause();
				AudioListener.volume = 0f;
			}
			if(GameObject.Find("Level Pack 1 Audio"))
			{
				GameObject.Find("Level Pack 1 Audio").GetComponent<AudioSource>().Pause();
				AudioListener.volume = 0f;
			}

			// When any joystick names are reported, the Resume button is selected so a controller
			// can navigate the menu.
			if(Input.GetJoystickNames().Length > 0)
			{
				GameObject.Find("Resume Button").GetComponent<Selectable>().Select();
			}
			
			Cursor.visible = true;
		}
	}

	/// <summary>
	/// Resumes with audio restarted and inputs released, the same call the pause key makes while
	/// paused.
	/// </summary>
	public void CanvasResumeButton()
	{
		StartCoroutine(ResumeButton(true, true));
	}

	/// <summary>
	/// Undoes PauseButton. playAudio chooses whether the music sources are played again, and
	/// forceInputEnd whether held inputs are released. The coroutine waits one frame before giving
	/// control back.
	/// </summary>
	public IEnumerator ResumeButton(bool playAudio, bool forceInputEnd)
	{
		//Sets the timescale of the game
		Time.timeScale = 1f;
		// Hidden by zero scale again, so GameObject.Find can still reach the pause screen at the
		// next pause.
		GameObject.Find("Pause Screen").GetComponent<RectTransform>().localScale = Vector3.zero;
		if(GameObject.Find("Music(Clone)"))
		{
			if(playAudio)
			{
				GameObject.Find("Music(Clone)").GetComponent<AudioSource>().Play();
			}

			// When muted, the volume is left unchanged, which after a pause means it stays at 0.
			if(PlayerPrefs.GetInt("MuteSetting") == 0)
			{
				if(!runningOnMobile)
				{
					// On desktop the volume comes from the saved setting on a 0 to 100 scale: for
					// example, 80 gives 0.8. Mobile always uses full volume.
					AudioListener.volume = PlayerPrefs.GetInt("MainVolumeSetting")/100f;
				}
				else
				{
					AudioListener.volume = 1f;
				}
			}
		}

		if(GameObject.Find("Level Pack 1 Audio"))
		{
			if(playAudio)
			{
				GameObject.Find("Level Pack 1 Audio").GetComponent<AudioSource>().Play();
			}
			if(PlayerPrefs.GetInt("MuteSetting") == 0)
			{
				if(!runningOnMobile)
				{
					AudioListener.volume = PlayerPrefs.GetInt("MainVolumeSetting")/100f;
				}
				else
				{
					AudioListener.volume = 1f;
				}
			}
		}

		Cursor.visible = false;

		// Inputs are released both before and after paused is cleared.
		if(forceInputEnd)
		{
			ForceInputEnd();
		}

		paused = false;	
		
		if(forceInputEnd)
		{
			ForceInputEnd();
		}

		// Moves UI selection from the Resume button onto the Canvas, which must carry a Selectable
		// component.
		GameObject.Find("Canvas").GetComponent<Selectable>().Select();

		// Any handler that runs for the rest of this frame still sees controlAllowed false;
		// control returns only after the frame ends.
		yield return new WaitForEndOfFrame();

		// Control is restored only if it was allowed when the pause began.
		if(controlNotAllowedAtStartOfPause == false)
		{
			controlAllowed = true;
		}
	}

	/// <summary>
	/// Saves CheckPointGet as 0 on quit, so the value is not kept for the next run.
	/// </summary>
	public void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("CheckPointGet", 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Unpauses before reloading the current scene by name, with CheckPointGet cleared.
	/// </summary>
	public void RestartButton()
	{
		StartCoroutine(ResumeButton(true, true));
		PlayerPrefs.SetInt("CheckPointGet", 0);
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	public void ExitButton()
	{
		ActualExitButton();
	}

	public void ActualExitButton()
	{
		if(GameObject.Find("Music(Clone)"))
		{
			// Switches the music source's clip to MusicControl's titleScreen clip without calling
			// Play here.
			GameObject.Find("Music(Clone)").GetComponent<AudioSource>().clip = GameObject.Find("Music(Clone)").GetComponent<MusicControl>().titleScreen;
		}
		if(!runningOnMobile)
		{
			// On desktop the listener is muted for the menu load; mobile leaves the volume as it
			// is.
			AudioListener.volume = 0f;
		}
		
		PlayerPrefs.SetInt("CheckPointGet", 0);
		// Clears CheckPointGet and AchievementManager.noEnemiesKilled before loading the main
		// menu.
		AchievementManager.noEnemiesKilled = false;
		SceneManager.LoadScene("Main Menu");
	}

	public void MuteButton()
	{
		// Toggles the MuteSetting key and the button sprite: sOff when muted, sOn otherwise.
		if(PlayerPrefs.GetInt("MuteSetting") == 0)
		{
			// Only the saved setting and the sprite change here. ResumeButton reads MuteSetting
			// when it decides whether to restore the listener volume.
			PlayerPrefs.SetInt("MuteSetting", 1);
			GameObject.Find("Mute Button").GetComponent<Image>().sprite = sOff;
		}
		else
		{
			PlayerPrefs.SetInt("MuteSetting", 0);
			GameObject.Find("Mute Button").GetComponent<Image>().sprite = sOn;
		}
	}
}
