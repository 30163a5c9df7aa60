/*
 * Loads the player's keyboard and controller bindings from PlayerPrefs into public string fields,
 * and writes a default set the first time the game runs. All of the work happens in Awake. On a
 * mobile platform the object is destroyed; otherwise its parent is kept across scene loads. In
 * both cases the bindings are read afterwards. The values are copied as plain strings and are not
 * parsed here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerControlsManager : MonoBehaviour {

	/// <summary>
	/// Primary keyboard binding for each of eight actions: left, right, jump, liquid, steam,
	/// switch, summon and pause. Awake fills each one from the PlayerPrefs key of the same name
	/// with a leading capital.
	/// </summary>
	public string leftKeyboardKeyCode;
	public string rightKeyboardKeyCode;
	public string jumpKeyboardKeyCode;
	public string liquidKeyboardKeyCode;
	public string steamKeyboardKeyCode;
	public string switchKeyboardKeyCode;
	public string summonKeyboardKeyCode;
	public string pauseKeyboardKeyCode;
	/// <summary>
	/// Secondary keyboard bindings for the same eight actions, so each action can have two keys.
	/// </summary>
	public string leftKeyboardKeyCodeSecondary;
	public string rightKeyboardKeyCodeSecondary;
	public string jumpKeyboardKeyCodeSecondary;
	public string liquidKeyboardKeyCodeSecondary;
	public string steamKeyboardKeyCodeSecondary;
	public string switchKeyboardKeyCodeSecondary;
	public string summonKeyboardKeyCodeSecondary;
	public string pauseKeyboardKeyCodeSecondary;
	/// <summary>
	/// Controller button bindings. There are six, covering every action except left and right.
	/// </summary>
	public string jumpButtonController;
	public string liquidButtonController;
	public string steamButtonController;
	public string switchButtonController;
	public string summonButtonController;
	public string pauseButtonController;


	// Use this for initialization
	public void Awake () {
		// Destroy is deferred to the end of the frame, so on mobile the rest of Awake still runs
		// and the fields are filled anyway.
		if (Application.isMobilePlatform) {
			Destroy (this.gameObject);

		} else {
			// DontDestroyOnLoad is applied to the parent transform, so the parent object and
			// everything beneath it, including this component, survive scene loads.
			DontDestroyOnLoad (transform.parent);
		}
		// Only the left key is checked as the first-run marker. If it exists, the whole default
		// block is skipped, and any other key that is absent reads back from GetString as an empty
		// string.
		if (!PlayerPrefs.HasKey("LeftKeyboardKeyCode")){
			PlayerPrefs.SetString("LeftKeyboardKeyCode", "LeftArrow");
			PlayerPrefs.SetString("RightKeyboardKeyCode", "RightArrow");
			PlayerPrefs.SetString("JumpKeyboardKeyCode", "UpArrow");
			PlayerPrefs.SetString("LiquidKeyboardKeyCode", "DownArrow");
			PlayerPrefs.SetString("SteamKeyboardKeyCode", "Z");
			PlayerPrefs.SetString("SwitchKeyboardKeyCode", "X");
			PlayerPrefs.SetString("SummonKeyboardKeyCode", "C");
			PlayerPrefs.SetString("PauseKeyboardKeyCode", "Escape");
			PlayerPrefs.SetString("LeftKeyboardKeyCodeSecondary", "A");
			PlayerPrefs.SetString("RightKeyboardKeyCodeSecondary", "D");
			PlayerPrefs.SetString("JumpKeyboardKeyCodeSecondary", "Space");
			PlayerPrefs.SetString("LiquidKeyboardKeyCodeSecondary", "S");
			PlayerPrefs.SetString("SteamKeyboardKeyCodeSecondary", "Q");
			PlayerPrefs.SetString("SwitchKeyboardKeyCodeSecondary", "E");
			PlayerPrefs.SetString("SummonKeyboardKeyCodeSecondary", "F");
			PlayerPrefs.SetString("PauseKeyboardKeyCodeSecondary", "P");
			PlayerPrefs.SetString("JumpButtonController", "joystick button 0");
			PlayerPrefs.SetString("LiquidButtonController", "joystick button 5");
			PlayerPrefs.SetString("SteamButtonController", "joystick button 4");
			PlayerPrefs.SetString("SwitchButtonController", "joystick button 1");
			PlayerPrefs.SetString("SummonButtonController", "joystick button 2");
			PlayerPrefs.SetString("PauseButtonController", "joystick button 7");
			// Save writes the defaults out at once, so they persist even if the game exits before
			// preferences are otherwise saved.
			PlayerPrefs.Save();
		}
		// Every binding is read back, whether it was just defaulted or stored earlier, so the
		// fields mirror the stored preferences as of Awake.
		leftKeyboardKeyCode = PlayerPrefs.GetString("LeftKeyboardKeyCode");
		rightKeyboardKeyCode = PlayerPrefs.GetString("RightKeyboardKeyCode");
		jumpKeyboardKeyCode = PlayerPrefs.GetString("JumpKeyboardKeyCode");
		liquidKeyboardKeyCode = PlayerPrefs.GetString("LiquidKeyboardKeyCode");
		steamKeyboardKeyCode = PlayerPrefs.GetString("SteamKeyboardKeyCode");
		switchKeyboardKeyCode = PlayerPrefs.GetString("SwitchKeyboardKeyCode");
		summonKeyboardKeyCode = PlayerPrefs.GetString("SummonKeyboardKeyCode");
		pauseKeyboardKeyCode = PlayerPrefs.GetString("PauseKeyboardKeyCode");
		leftKeyboardKeyCodeSecondary = PlayerPrefs.GetString("LeftKeyboardKeyCodeSecondary");
		rightKeyboardKeyCodeSecondary = PlayerPrefs.GetString("RightKeyboardKeyCodeSecondary");
		jumpKeyboardKeyCodeSecondary = PlayerPrefs.GetString("JumpKeyboardKeyCodeSecondary");
		liquidKeyboardKeyCodeSecondary = PlayerPrefs.GetString("LiquidKeyboardKeyCodeSecondary");
		steamKeyboardKeyCodeSecondary = PlayerPrefs.GetString("SteamKeyboardKeyCodeSecondary");
		switchKeyboardKeyCodeSecondary = PlayerPrefs.GetString("SwitchKeyboardKeyCodeSecondary");
		summonKeyboardKeyCodeSecondary = PlayerPrefs.GetString("SummonKeyboardKeyCodeSecondary");
		pauseKeyboardKeyCodeSecondary = PlayerPrefs.GetString("PauseKeyboardKeyCodeSecondary");
		jumpButtonController = PlayerPrefs.GetString("JumpButtonController");
		liquidButtonController = PlayerPrefs.GetString("LiquidButtonController");
		steamButtonController = PlayerPrefs.GetString("SteamButtonController");
		switchButtonController = PlayerPrefs.GetString("SwitchButtonController");
		summonButtonController = PlayerPrefs.GetString("SummonButtonController");
		pauseButtonController = PlayerPrefs.GetString("PauseButtonController");
	}
}
