/*
 * Runs a screen that rebinds keyboard keys and joystick buttons. Start fills each label from the
 * bindings held in PlayerControlsManager. Choosing an entry calls SelectKeyMapping or
 * SelectButtonMapping, which put the entry's name in selectedMapping and start a waiting
 * coroutine. The key wait follows holdingDownKey and inputsAndStuff, which OnGUI sets from
 * keyboard events, while the button wait polls Input.anyKey and then GetAllInput. Both pass the
 * captured string to ChangeKeyMapping, which writes the PlayerControlsManager field, refreshes its
 * label and saves to PlayerPrefs. FindJoystickButtonMatch turns joystick button names into
 * per-platform labels, and SwitchControlEdit shows one group of entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// State for the capture in progress lives in selectedMapping, holdingDownKey and inputsAndStuff,
/// while the bindings themselves are read from and written to pcm; both coroutines and
/// ChangeKeyMapping share that state.
/// </summary>
public class KeyMappingScreen : MonoBehaviour
{
    /// <summary>
    /// Live bindings are read from and written to this manager's string fields, which are spelled
    /// exactly like the entry names put in selectedMapping. Start replaces any Inspector value by
    /// looking up the object named "Player Controls Manager".
    /// </summary>
    public PlayerControlsManager pcm;

    /// <summary>
    /// True from a keyboard KeyDown that OnGUI records until the next KeyUp it sees.
    /// WaitForKeyPress polls it at the end of each frame to find a release followed by a fresh
    /// press.
    /// </summary>
    public bool holdingDownKey;

    /// <summary>
    /// Kept by Update from Input.anyKey, which counts keyboard keys, mouse buttons and joystick
    /// buttons alike.
    /// </summary>
    public bool holdingDownButton;

    /// <summary>
    /// Parent of the keyboard entries. Start finds it by name, and SwitchControlEdit shows it
    /// whenever the controller group is hidden.
    /// </summary>
    public GameObject keyboardEditButtons;

    /// <summary>
    /// Parent of the controller entries, hidden at start because Start calls
    /// SwitchControlEdit("Keyboard").
    /// </summary>
    public GameObject controllerEditButtons;

    //KEYBOARD DEFAULT MAPPINGS
    public string leftKeyboardKeyCode;

    public string rightKeyboardKeyCode;

    public string jumpKeyboardKeyCode;

    public string liquidKeyboardKeyCode;

    public string steamKeyboardKeyCode;

    public string switchKeyboardKeyCode;

    public string summonKeyboardKeyCode;

    public string pauseKeyboardKeyCode;

    public string leftKeyboardKeyCodeSecondary;

    public string rightKeyboardKeyCodeSecondary;

    public string jumpKeyboardKeyCodeSecondary;

    public string liquidKeyboardKeyCodeSecondary;

    public string steamKeyboardKeyCodeSecondary;

    public string switchKeyboardKeyCodeSecondary;

    public string summonKeyboardKeyCodeSecondary;

    public string pauseKeyboardKeyCodeSecondary;

    //CONTROLLER DEFAULT MAPPINGS
    public string jumpButtonController;

    public string liquidButtonController;

    public string steamButtonController;

    public string switchButtonController;

    public string summonButtonController;

    public string pauseButtonController;

    //KEYBOARD KEY MAPPING TEXT DISPLAYS
    public Text leftKeyboardDisplay;

    public Text rightKeyboardDisplay;

    public Text jumpKeyboardDisplay;

    public Text liquidKeyboardDisplay;

    public Text steamKeyboardDisplay;

    public Text switchKeyboardDisplay;

    public Text summonKeyboardDisplay;

    public Text pauseKeyboardDisplay;

    /// <summary>
    /// Labels for the second key of each action. Start and ChangeKeyMapping both write the stored
    /// KeyCode name upper-cased into them.
    /// </summary>
    public Text leftKeyboardDisplaySecondary;

    public Text rightKeyboardDisplaySecondary;

    public Text jumpKeyboardDisplaySecondary;

    public Text liquidKeyboardDisplaySecondary;

    public Text steamKeyboardDisplaySecondary;

    public Text switchKeyboardDisplaySecondary;

    public Text summonKeyboardDisplaySecondary;

    public Text pauseKeyboardDisplaySecondary;

    //CONTROLLER KEY MAPPING TEXT DISPLAYS
    public Text jumpButtonControllerDisplay;

    /// <summary>
    /// Each controller label, this one and its neighbours, shows FindJoystickButtonMatch text such
    /// as "A", not the "joystick button 0" string that pcm stores.
    /// </summary>
    public Text liquidButtonControllerDisplay;

    public Text steamButtonControllerDisplay;

    public Text switchButtonControllerDisplay;

    public Text summonButtonControllerDisplay;

    public Text pauseButtonControllerDisplay;

    /// <summary>
    /// Name of the last key OnGUI recorded, as KeyCode.ToString() gives it, such as "Space" or
    /// "LeftShift". GetAllInput(false) returns it as the new keyboard binding.
    /// </summary>
    public string inputsAndStuff = "";

    /// <summary>
    /// Entry being rebound, spelled like a pcm field, such as "jumpKeyboardKeyCode". It picks the
    /// button to lock and refocus, the pcm field to write and, with its first letter raised, the
    /// PlayerPrefs key.
    /// </summary>
    public string selectedMapping = "";

    // Start is called before the first frame update
    public void Start()
    {
        // On mobile platforms Start stops here, so no lookups run and the labels keep whatever
        // text the scene gave them.
        if (Application.isMobilePlatform)
        {
            return;
        }
        // GameObject.Find returns only active objects, so all three named objects must be active
        // when Start runs. Both entry groups are found here, before SwitchControlEdit hides one of
        // them.
        pcm = GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>();
        keyboardEditButtons = GameObject.Find("Keyboard Stuff");
        controllerEditButtons = GameObject.Find("Controller Stuff");
        // The warning label is emptied each time the screen starts.
        GameObject.Find("Mapping Warning").GetComponent<Text>().text = "";
        // Must follow the two group lookups above, since SwitchControlEdit calls SetActive on both
        // fields and would fail on an unset one.
        SwitchControlEdit("Keyboard");

        //PLACE ALL MAPPINGS IN TEXT
        leftKeyboardDisplay.text = pcm.leftKeyboardKeyCode.ToUpper();
        rightKeyboardDisplay.text = pcm.rightKeyboardKeyCode.ToUpper();
        jumpKeyboardDisplay.text = pcm.jumpKeyboardKeyCode.ToUpper();
        liquidKeyboardDisplay.text = pcm.liquidKeyboardKeyCode.ToUpper();
        steamKeyboardDisplay.text = pcm.steamKeyboardKeyCode.ToUpper();
        switchKeyboardDisplay.text = pcm.switchKeyboardKeyCode.ToUpper();
        summonKeyboardDisplay.text = pcm.summonKeyboardKeyCode.ToUpper();
        pauseKeyboardDisplay.text = pcm.pauseKeyboardKeyCode.ToUpper();

        // Secondary keys are shown the same way as the main keys above: the stored KeyCode name
        // upper-cased, so "LeftShift" shows as "LEFTSHIFT".
        leftKeyboardDisplaySecondary.text = pcm.leftKeyboardKeyCodeSecondary.ToUpper();
        rightKeyboardDisplaySecondary.text = pcm.rightKeyboardKeyCodeSecondary.ToUpper();
        jumpKeyboardDisplaySecondary.text = pcm.jumpKeyboardKeyCodeSecondary.ToUpper();
        liquidKeyboardDisplaySecondary.text = pcm.liquidKeyboardKeyCodeSecondary.ToUpper();
        steamKeyboardDisplaySecondary.text = pcm.steamKeyboardKeyCodeSecondary.ToUpper();
        switchKeyboardDisplaySecondary.text = pcm.switchKeyboardKeyCodeSecondary.ToUpper();
        summonKeyboardDisplaySecondary.text = pcm.summonKeyboardKeyCodeSecondary.ToUpper();
        pauseKeyboardDisplaySecondary.text = pcm.pauseKeyboardKeyCodeSecondary.ToUpper();

        // Controller labels go through FindJoystickButtonMatch, so "joystick button 0" shows "A"
        // on Windows, Linux, WebGL and in the editor, but "Incompatible Controller" in a macOS
        // player.
        jumpButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.jumpButtonController);
        liquidButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.liquidButtonController);
        steamButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.steamButtonController);
        switchButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.switchButtonController);
        summonButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.summonButtonController);
        pauseButtonControllerDisplay.text = FindJoystickButtonMatch(pcm.pauseButtonController);
    }

    // Update is called once per frame
    public void Update()
    {
        // The mouse clause is false only in a frame where all three mouse buttons go down
        // together. Otherwise this sets holdingDownButton in every frame where anything is held.
        if (Input.anyKey && (Input.GetMouseButtonDown(0) == false || Input.GetMouseButtonDown(1) == false || Input.GetMouseButtonDown(2) == false))
        {
            holdingDownButton = true;
        }
        // This needs Input.anyKey false while the set above needs it true, so at most one of the
        // two ifs changes the flag in a frame. The flag is cleared in the first frame in which
        // nothing is held.
        if (holdingDownButton && Input.anyKey == false && (Input.GetMouseButtonDown(0) == false || Input.GetMouseButtonDown(1) == false || Input.GetMouseButtonDown(2) == false))
        {
            holdingDownButton = false;
        }
    }

    /// <summary>
    /// OnGUI can run several times per frame, once per GUI event. Only KeyDown and KeyUp events are
    /// handled here, and mouse and other GUI events pass through untouched.
    /// </summary>
    public void OnGUI()
    { //When a key is pressed, store it in a string

        Event e = Event.current;
        if (e.type == EventType.KeyDown)
        { //Check for KeyDown

            // Key repeat sends further KeyDown events while a key stays held. Input.GetKeyDown is
            // true only in the frame the key went down, so a held key is recorded once and not
            // again on each repeat.
            if (Input.GetKeyDown(e.keyCode))
            {
                // FindJoystickButtonMatch gives "Incompatible Controller" for any string other
                // than "joystick button 0" to "joystick button 19". KeyCode names such as "Return"
                // contain no spaces, so this test passes for each key recorded here.
                if (FindJoystickButtonMatch(e.keyCode.ToString()) == "Incompatible Controller")
                {
                    holdingDownKey = true;
                    // A later KeyDown overwrites this, so if several keys go down in the frame
                    // that ends the wait, the last one recorded is the one bound.
                    inputsAndStuff = e.keyCode.ToString();
                }
            }

        }
        if (e.type == EventType.KeyUp)
        { //When key is released

            // Input.GetKeyUp limits this to the frame the key was actually released.
            if (Input.GetKeyUp(e.keyCode))
            {
                if (FindJoystickButtonMatch(e.keyCode.ToString()) == "Incompatible Controller")
                {
                    // The released key need not be the one stored in inputsAndStuff. Releasing any
                    // key clears the flag and so ends the first loop in WaitForKeyPress.
                    holdingDownKey = false; //Set boolean to false!
                }
            }

        }

    }

    /// <summary>
    /// StartCoroutine runs WaitForKeyPress up to its first yield before returning, and that part
    /// already reads selectedMapping to lock the entry, so the field is set first.
    /// </summary>
    public void SelectKeyMapping(string mappingToChange)
    {
        selectedMapping = mappingToChange;
        StartCoroutine(WaitForKeyPress());
    }
    /// <summary>
    /// Same order as SelectKeyMapping: the button wait locks its entry from selectedMapping before
    /// its first yield.
    /// </summary>
    public void SelectButtonMapping(string mappingToChange)
    {
        selectedMapping = mappingToChange;
        StartCoroutine(WaitForButtonPress());
    }

    /// <summary>
    /// Locks the chosen entry, turns off UI navigation, waits for the key that chose the entry to
    /// come up and a new key to go down, and stores that key through ChangeKeyMapping. After 0.2
    /// seconds it restores navigation and focus. A name matching no branch locks and refocuses
    /// nothing, but the capture and ChangeKeyMapping still run.
    /// </summary>
    public IEnumerator WaitForKeyPress()
    {
        //Keyboard mappings
        if (selectedMapping == "leftKeyboardKeyCode")
        {
            // A non-interactable Button does not invoke its click handler, so a second click on
            // this entry cannot start another wait while this one runs.
            GameObject.Find("Left Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "rightKeyboardKeyCode")
        {
            GameObject.Find("Right Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "jumpKeyboardKeyCode")
        {
            GameObject.Find("Jump Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "liquidKeyboardKeyCode")
        {
            GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "steamKeyboardKeyCode")
        {
            GameObject.Find("Steam Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "switchKeyboardKeyCode")
        {
            GameObject.Find("Switch Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "summonKeyboardKeyCode")
        {
            GameObject.Find("Summon Key Main Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "pauseKeyboardKeyCode")
        {
            GameObject.Find("Pause Key Main Parent").GetComponent<Button>().interactable = false;
        }


        else if (selectedMapping == "leftKeyboardKeyCodeSecondary")
        {
            // Secondary entries follow the same pattern, using "Key Secondary Parent" object
            // names.
            GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "rightKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "steamKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "switchKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "summonKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().interactable = false;
        }


        // With navigation events off, the EventSystem sends no move, submit or cancel events.
        // Arrow keys, Enter or Escape pressed as the new binding then neither move focus nor click
        // an entry.
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = false;
        // Same two-step wait, but on holdingDownKey from OnGUI. OnGUI records the key that chose
        // this entry, such as Enter, later in this frame, so the wait starts at the frame's end.
        // First that key must come up, then the next recorded KeyDown ends the wait.
        // holdingDownKey and inputsAndStuff are set together, so the value read after this is
        // never the empty start value.
        yield return new WaitForEndOfFrame();
        while (holdingDownKey == true)
        {
            yield return new WaitForEndOfFrame();
        }
        while (holdingDownKey == false)
        {
            yield return new WaitForEndOfFrame();
        }
        // GetAllInput(false) returns inputsAndStuff, the name OnGUI stored with the KeyDown that
        // ended the loop above.
        ChangeKeyMapping(GetAllInput(false));
        // Navigation stays off for 0.2 seconds after the capture, so a just-bound key that is
        // still held is not taken as menu navigation during that span.
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("EventSystem").GetComponent<EventSystem>().sendNavigationEvents = true;
        // Unlocking comes before Select so the entry regains focus as a usable button, and
        // keyboard or controller navigation continues from the entry just rebound.
        if (selectedMapping == "leftKeyboardKeyCode")
        {
            GameObject.Find("Left Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Left Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "rightKeyboardKeyCode")
        {
            GameObject.Find("Right Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Right Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "jumpKeyboardKeyCode")
        {
            GameObject.Find("Jump Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Jump Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "liquidKeyboardKeyCode")
        {
            GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Liquid Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "steamKeyboardKeyCode")
        {
            GameObject.Find("Steam Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Steam Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "switchKeyboardKeyCode")
        {
            GameObject.Find("Switch Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Switch Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "summonKeyboardKeyCode")
        {
            GameObject.Find("Summon Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Summon Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "pauseKeyboardKeyCode")
        {
            GameObject.Find("Pause Key Main Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Pause Key Main Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "leftKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Left Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "rightKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Right Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Jump Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Liquid Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "steamKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Steam Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "switchKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Switch Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "summonKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Summon Key Secondary Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
        {
            GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>().Select();
        }
    }

    /// <summary>
    /// Locks the chosen controller entry, waits until nothing is held and then until something is,
    /// reads the held joystick buttons, stores them if there are any, and then unlocks and
    /// reselects the entry. Unlike WaitForKeyPress it leaves UI navigation on and has no delay
    /// after the capture.
    /// </summary>
    public IEnumerator WaitForButtonPress()
    {
        if (selectedMapping == "jumpButtonController")
        {
            GameObject.Find("Jump Controller Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "liquidButtonController")
        {
            GameObject.Find("Liquid Controller Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "steamButtonController")
        {
            GameObject.Find("Steam Controller Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "switchButtonController")
        {
            GameObject.Find("Switch Controller Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "summonButtonController")
        {
            GameObject.Find("Summon Controller Parent").GetComponent<Button>().interactable = false;
        }
        else if (selectedMapping == "pauseButtonController")
        {
            GameObject.Find("Pause Controller Parent").GetComponent<Button>().interactable = false;
        }
        // The first check comes at this frame's end, so the loop below starts while the input that
        // chose the entry is normally still held, and it waits for that input to be released.
        yield return new WaitForEndOfFrame();
        while (Input.anyKey == true)
        {
            yield return new WaitForEndOfFrame();
        }
        // Input.anyKey also counts keyboard keys and mouse buttons, so any of those ends this
        // wait. If no joystick button from 0 to 13 is down in that frame, the binding is kept.
        while (Input.anyKey == false)
        {
            yield return new WaitForEndOfFrame();
        }
        // Names of all held buttons from 0 to 13 are joined with no separator. Holding buttons 0
        // and 1 together gives "joystick button 0joystick button 1", which FindJoystickButtonMatch
        // labels "Incompatible Controller".
        string pressedButton = GetAllInput(true);
        if (pressedButton != "")
        {
            ChangeKeyMapping(pressedButton);
        }
        // Same per-entry unlock and reselect as at the end of WaitForKeyPress, using "Controller
        // Parent" object names.
        if (selectedMapping == "jumpButtonController")
        {
            GameObject.Find("Jump Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Jump Controller Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "liquidButtonController")
        {
            GameObject.Find("Liquid Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Liquid Controller Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "steamButtonController")
        {
            GameObject.Find("Steam Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Steam Controller Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "switchButtonController")
        {
            GameObject.Find("Switch Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Switch Controller Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "summonButtonController")
        {
            GameObject.Find("Summon Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Summon Controller Parent").GetComponent<Button>().Select();
        }
        else if (selectedMapping == "pauseButtonController")
        {
            GameObject.Find("Pause Controller Parent").GetComponent<Button>().interactable = true;
            GameObject.Find("Pause Controller Parent").GetComponent<Button>().Select();
        }
    }

    /// <summary>
    /// With true, polls Input.GetKey for "joystick button 0" to "joystick button 13", names that
    /// Unity matches on any connected joystick. It returns the joined names of the held buttons, or
    /// an empty string when none is held. With false it returns inputsAndStuff unchanged, so the
    /// keyboard path relies on OnGUI having recorded a key.
    /// </summary>
    public string GetAllInput(bool detectControllerInput)
    {
        string buttonMapping = "";
        if (detectControllerInput == true)
        {
            if (Input.GetKey("joystick button 0"))
            {
                buttonMapping += "joystick button 0";
            }
            if (Input.GetKey("joystick button 1"))
            {
                buttonMapping += "joystick button 1";
            }
            if (Input.GetKey("joystick button 2"))
            {
                buttonMapping += "joystick button 2";
            }
            if (Input.GetKey("joystick button 3"))
            {
                buttonMapping += "joystick button 3";
            }
            if (Input.GetKey("joystick button 4"))
            {
                buttonMapping += "joystick button 4";
            }
            if (Input.GetKey("joystick button 5"))
            {
                buttonMapping += "joystick button 5";
            }
            if (Input.GetKey("joystick button 6"))
            {
                buttonMapping += "joystick button 6";
            }
            if (Input.GetKey("joystick button 7"))
            {
                buttonMapping += "joystick button 7";
            }
            if (Input.GetKey("joystick button 8"))
            {
                buttonMapping += "joystick button 8";
            }
            if (Input.GetKey("joystick button 9"))
            {
                buttonMapping += "joystick button 9";
            }
            if (Input.GetKey("joystick button 10"))
            {
                buttonMapping += "joystick button 10";
            }
            if (Input.GetKey("joystick button 11"))
            {
                buttonMapping += "joystick button 11";
            }
            if (Input.GetKey("joystick button 12"))
            {
                buttonMapping += "joystick button 12";
            }
            if (Input.GetKey("joystick button 13"))
            {
                buttonMapping += "joystick button 13";
            }
            // Buttons 14 to 19, which FindJoystickButtonMatch labels in a macOS player, are not
            // polled, so they are never returned here.
            return buttonMapping;
        }
        else
        {
            return inputsAndStuff;
        }
    }

    /// <summary>
    /// Stores the new value in pcm and refreshes its label. The keyboard and controller chains are
    /// separate ifs, but entry names are distinct, so at most one branch runs. A name that matches
    /// no branch changes nothing in pcm, yet is still stored and saved under its PlayerPrefs key.
    /// </summary>
    public void ChangeKeyMapping(string mappingToChangeTo)
    {
        //Keyboard mappings
        if (selectedMapping == "leftKeyboardKeyCode")
        {
            // Keyboard bindings are stored as given and only the label is upper-cased: "Space" is
            // stored as "Space" and shown as "SPACE".
            pcm.leftKeyboardKeyCode = mappingToChangeTo;
            leftKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "rightKeyboardKeyCode")
        {
            pcm.rightKeyboardKeyCode = mappingToChangeTo;
            rightKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "jumpKeyboardKeyCode")
        {
            pcm.jumpKeyboardKeyCode = mappingToChangeTo;
            jumpKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "liquidKeyboardKeyCode")
        {
            pcm.liquidKeyboardKeyCode = mappingToChangeTo;
            liquidKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "steamKeyboardKeyCode")
        {
            pcm.steamKeyboardKeyCode = mappingToChangeTo;
            steamKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "switchKeyboardKeyCode")
        {
            pcm.switchKeyboardKeyCode = mappingToChangeTo;
            switchKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "summonKeyboardKeyCode")
        {
            pcm.summonKeyboardKeyCode = mappingToChangeTo;
            summonKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "pauseKeyboardKeyCode")
        {
            pcm.pauseKeyboardKeyCode = mappingToChangeTo;
            pauseKeyboardDisplay.text = mappingToChangeTo.ToUpper();
        }

        else if (selectedMapping == "leftKeyboardKeyCodeSecondary")
        {
            // Secondary keys follow the same pattern into the pcm fields that carry the Secondary
            // suffix.
            pcm.leftKeyboardKeyCodeSecondary = mappingToChangeTo;
            leftKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "rightKeyboardKeyCodeSecondary")
        {
            pcm.rightKeyboardKeyCodeSecondary = mappingToChangeTo;
            rightKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "jumpKeyboardKeyCodeSecondary")
        {
            pcm.jumpKeyboardKeyCodeSecondary = mappingToChangeTo;
            jumpKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "liquidKeyboardKeyCodeSecondary")
        {
            pcm.liquidKeyboardKeyCodeSecondary = mappingToChangeTo;
            liquidKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "steamKeyboardKeyCodeSecondary")
        {
            pcm.steamKeyboardKeyCodeSecondary = mappingToChangeTo;
            steamKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "switchKeyboardKeyCodeSecondary")
        {
            pcm.switchKeyboardKeyCodeSecondary = mappingToChangeTo;
            switchKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "summonKeyboardKeyCodeSecondary")
        {
            pcm.summonKeyboardKeyCodeSecondary = mappingToChangeTo;
            summonKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }
        else if (selectedMapping == "pauseKeyboardKeyCodeSecondary")
        {
            pcm.pauseKeyboardKeyCodeSecondary = mappingToChangeTo;
            pauseKeyboardDisplaySecondary.text = mappingToChangeTo.ToUpper();
        }

        //Controller mappings
        Debug.Log(mappingToChangeTo);
        // Controller values are stored raw and the label comes from FindJoystickButtonMatch, so
        // "joystick button 3" is shown as "Y" on Windows and as "Incompatible Controller" in a
        // macOS player.
        if (selectedMapping == "jumpButtonController")
        {
            pcm.jumpButtonController = mappingToChangeTo;
            jumpButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        else if (selectedMapping == "liquidButtonController")
        {
            pcm.liquidButtonController = mappingToChangeTo;
            liquidButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        else if (selectedMapping == "steamButtonController")
        {
            pcm.steamButtonController = mappingToChangeTo;
            steamButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        else if (selectedMapping == "switchButtonController")
        {
            pcm.switchButtonController = mappingToChangeTo;
            switchButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        else if (selectedMapping == "summonButtonController")
        {
            pcm.summonButtonController = mappingToChangeTo;
            summonButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        else if (selectedMapping == "pauseButtonController")
        {
            pcm.pauseButtonController = mappingToChangeTo;
            pauseButtonControllerDisplay.text = FindJoystickButtonMatch(mappingToChangeTo);
        }
        // Stored under the entry name with its first letter upper-cased, e.g. "JumpKeyboardKeyCode",
        // the key that PlayerControlsManager.Awake reads back at the next launch.
        PlayerPrefs.SetString(char.ToUpper(selectedMapping[0]) + selectedMapping.Substring(1), mappingToChangeTo);
        // PlayerPrefs.Save writes the change to storage now instead of waiting for the application
        // to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Returns a display label for a Unity joystick button name, chosen by platform. Windows, WebGL
    /// and the editor share one layout, Linux matches it for buttons 0 to 7 and then differs, and a
    /// macOS player uses another. Application.isEditor sits in the first condition, so the editor
    /// shows Windows labels on any host. Any string other than "joystick button 0" to "joystick
    /// button 19" returns "Incompatible Controller".
    /// </summary>
    public string FindJoystickButtonMatch(string joyButton)
    {
        if (joyButton == "joystick button 0")
        {
            // Buttons 0 to 4 are labelled only in the Windows-like layout. Every other platform,
            // macOS included, gets "Incompatible Controller" for them.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "A";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Incompatible Controller";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 1")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "B";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Incompatible Controller";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 2")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "X";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Incompatible Controller";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 3")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Y";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Incompatible Controller";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 4")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "LEFT BUMPER";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Incompatible Controller";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        // From button 5 to 18 there is no final else, so on a platform none of the conditions
        // name, such as a mobile player, control falls through the later ifs. It reaches the last
        // else and returns "Incompatible Controller".
        if (joyButton == "joystick button 5")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "RIGHT BUMPER";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                // In a macOS player, buttons 5 to 8 are the d-pad (up, down, left, right), 9 and
                // 10 are START and BACK, 11 and 12 the sticks, 13 and 14 the bumpers, and 16 to 19
                // are A, B, X and Y.
                return "D-PAD UP";
            }
        }
        if (joyButton == "joystick button 6")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "BACK";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "D-PAD DOWN";
            }
        }
        if (joyButton == "joystick button 7")
        {
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "START";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "D-PAD LEFT";
            }
        }
        if (joyButton == "joystick button 8")
        {
            // From button 8 on, Linux leaves the Windows layout. "joystick button 9" is "RIGHT
            // STICK" on Windows but "LEFT STICK" on Linux, and Linux puts the d-pad on buttons 11
            // to 14.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "LEFT STICK";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "D-PAD RIGHT";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 9")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "RIGHT STICK";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "START";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "LEFT STICK";
            }
        }
        if (joyButton == "joystick button 10")
        {

            // Buttons 10 to 19 have no label in the Windows, WebGL and editor layout.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "BACK";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "RIGHT STICK";
            }
        }
        if (joyButton == "joystick button 11")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "LEFT STICK";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "D-PAD LEFT";
            }
        }
        if (joyButton == "joystick button 12")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "RIGHT STICK";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "D-PAD RIGHT";
            }
        }
        if (joyButton == "joystick button 13")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "LEFT BUMPER";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "D-PAD UP";
            }
        }
        if (joyButton == "joystick button 14")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "RIGHT BUMPER";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "D-PAD DOWN";
            }
        }
        if (joyButton == "joystick button 15")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "CENTER BUTTON";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 16")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "A";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 17")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "B";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 18")
        {

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "X";
            }
            else if (Application.platform == RuntimePlatform.LinuxPlayer)
            {
                return "Incompatible Controller";
            }
        }
        if (joyButton == "joystick button 19")
        {
            // For button 19 the final else covers Linux and every platform not named in the
            // conditions.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor == true)
            {
                return "Incompatible Controller";
            }
            else if (Application.platform == RuntimePlatform.OSXPlayer)
            {
                return "Y";
            }
            else
            {
                return "Incompatible Controller";
            }
        }
        else
        {
            // Reached for any name not matched above, such as KeyCode names from OnGUI, joined
            // names from GetAllInput, or buttons 5 to 18 on unnamed platforms.
            return "Incompatible Controller";
        }
    }

    /// <summary>
    /// Shows the controller group for "Controller" and the keyboard group for any other string. It
    /// then points the left navigation of the two group-select buttons and the apply button at
    /// entries in the visible group.
    /// </summary>
    public void SwitchControlEdit(string editingControlType)
    {
        if (editingControlType == "Controller")
        {
            // The groups are switched before the lookups below. GameObject.Find skips inactive
            // objects, so each entry named there must be active by the time it is looked up.
            keyboardEditButtons.SetActive(false);
            controllerEditButtons.SetActive(true);
            // Navigation is a struct, so it is copied out, changed and assigned back; changing the
            // copy alone would leave the button as it was.
            Navigation keyboardButtonNavigation = GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation;
            // In the controller layout, left from both select buttons goes to the jump entry, and
            // left from apply goes to the pause entry.
            keyboardButtonNavigation.selectOnLeft = GameObject.Find("Jump Controller Parent").GetComponent<Button>();
            GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation = keyboardButtonNavigation;
            Navigation controllerButtonNavigation = GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation;
            controllerButtonNavigation.selectOnLeft = GameObject.Find("Jump Controller Parent").GetComponent<Button>();
            GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation = controllerButtonNavigation;
            Navigation applyButtonNavigation = GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation;
            applyButtonNavigation.selectOnLeft = GameObject.Find("Pause Controller Parent").GetComponent<Button>();
            GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation = applyButtonNavigation;
            // Only WebGL builds set this note.
            if (Application.platform == RuntimePlatform.WebGLPlayer)
            {
                GameObject.Find("XInput Warning").GetComponent<Text>().text = "Please note that only Xbox One controllers are fully supported.";
            }
        }
        else
        {
            // In the keyboard layout, left from the two select buttons goes to the left and right
            // secondary entries, and left from apply goes to the pause secondary entry.
            keyboardEditButtons.SetActive(true);
            controllerEditButtons.SetActive(false);
            Navigation keyboardButtonNavigation = GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation;
            keyboardButtonNavigation.selectOnLeft = GameObject.Find("Left Key Secondary Parent").GetComponent<Button>();
            GameObject.Find("Select Keyboard Mappings Button").GetComponent<Button>().navigation = keyboardButtonNavigation;
            Navigation controllerButtonNavigation = GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation;
            controllerButtonNavigation.selectOnLeft = GameObject.Find("Right Key Secondary Parent").GetComponent<Button>();
            GameObject.Find("Select Controller Mappings Button").GetComponent<Button>().navigation = controllerButtonNavigation;
            Navigation applyButtonNavigation = GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation;
            applyButtonNavigation.selectOnLeft = GameObject.Find("Pause Key Secondary Parent").GetComponent<Button>();
            GameObject.Find("Mapping Apply Button").GetComponent<Button>().navigation = applyButtonNavigation;
        }
    }
}
