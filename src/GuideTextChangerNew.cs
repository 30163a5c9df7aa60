/*
 * Fills an on-screen control hint with the key or button bound to an action, and removes the hint
 * on setups where it should not appear. Start uses the inspector flags and
 * Application.isMobilePlatform to decide whether to destroy the object. A keyboard hint is also
 * checked against the joystick name list and converts a keyboard key string; a controller hint
 * converts a joystick button string. Both strings are read from the PlayerControlsManager on the
 * object named "Player Controls Manager". The GameObject's own name picks which binding is shown,
 * and the label goes into the Text component on the same object.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Needs a UI Text component on the same GameObject, because every branch that matches a hint name
/// writes to GetComponent&lt;Text&gt;().text.
/// </summary>
public class GuideTextChangerNew : MonoBehaviour {

	/// <summary>
	/// When true, the object is destroyed on mobile. When false, it is destroyed everywhere except
	/// mobile. Start overrides this to true if keyboard or controller is set.
	/// </summary>
	public bool destroyOnMobile = true;
	/// <summary>
	/// Marks a keyboard hint. It is destroyed when any controller name is reported, and it shows a
	/// keyboard key label.
	/// </summary>
	public bool keyboard;
	/// <summary>
	/// Marks a controller hint. It is destroyed when no controller name is reported, and it shows a
	/// joystick button label.
	/// </summary>
	public bool controller;

    /// <summary>
    /// All work happens once here, in three stages: the mobile check, then the keyboard stage, then
    /// the controller stage. Destroy only takes effect after the current frame, so later stages and
    /// the text assignments still run after an earlier stage has called it.
    /// </summary>
    void Start()
    {
        if(keyboard == true || controller == true)  //Allows this to work on keyboard/ controller button
        {
            // Forcing this true means keyboard and controller hints are always removed on mobile,
            // whatever the inspector value says.
            destroyOnMobile = true;
        }

        // Exactly one of these two branches runs, so every object is destroyed either on mobile or
        // off mobile. With the default settings it is destroyed on mobile.
        if(destroyOnMobile == true) //if destroy on mobile is TRUE, check if Mobile Platform, if so, destroy.
        {
            if (Application.isMobilePlatform)
            {
                // Destroy removes the whole GameObject, including its Text, not just this
                // component.
                Destroy(this.gameObject);
            }
        }
        else if(destroyOnMobile == false)
        {
            // This version of the script is only kept on mobile platforms and deleted everywhere else
            if (!Application.isMobilePlatform)
            {
                // A mobile-only hint cannot also be a keyboard or controller hint, because either
                // flag would already have set destroyOnMobile to true.
                Destroy(this.gameObject);
            }
        }

        //This means that keyboard will only run if keyboard is true and this is not a mobile platform.
        //It will also run on the Unity Editor if that is selected.
        if (keyboard == true && !Application.isMobilePlatform)
        {
            //First, check if a controller is detected. If there is, close this object.
            if (System.Array.Exists(Input.GetJoystickNames(), name => name != ""))
            {
                // Any named entry in the joystick name list counts as a controller; an unplugged
                // one leaves an empty name, which does not.
                Destroy(this.gameObject);
            }

            // The hint is identified only by its exact GameObject name. Renaming the object in the
            // scene silently leaves its text unchanged. A name that matches none of these checks
            // keeps whatever text it had.
            if (this.gameObject.name == "Jump Help Keyboard")
			{
				// GameObject.Find returns null when no object has that name, and the chained
				// GetComponent call then throws. The manager must therefore exist in the scene
				// before this Start runs.
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpKeyboardKeyCode);
			}
			if (this.gameObject.name == "Liquid Help Keyboard")
			{
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().liquidKeyboardKeyCode);
			}
			if (this.gameObject.name == "Climb Help Keyboard")
			{
				// The climb hint shows the jump key, not a separate climb binding.
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpKeyboardKeyCode);
			}
			if (this.gameObject.name == "Steam Help Keyboard")
			{
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().steamKeyboardKeyCode);
			}
			if (this.gameObject.name == "Companion Help Keyboard")
			{
				// The companion hint shows the manager's switch key, and the bomb hint below shows
				// its summon key.
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().switchKeyboardKeyCode);
			}
			if (this.gameObject.name == "Bomb Help Keyboard")
			{
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().summonKeyboardKeyCode);
			}
			if (this.gameObject.name == "Lava Help Keyboard")
			{
				// The lava hint also shows the jump key.
				gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpKeyboardKeyCode);
			}
            //Companion Specific
            if (this.gameObject.name == "Companion Guide Button 1 Keyboard")
            {
                // Both companion guide variants, with and without the Zeta suffix, show the jump
                // key.
                gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpKeyboardKeyCode);
            }
            if (this.gameObject.name == "Companion Guide Button 1 Keyboard Zeta")
            {
                gameObject.GetComponent<Text>().text = ConvertKeyCodesToSomethingMoreBetterLooking(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpKeyboardKeyCode);
            }
        }


        //This means that controller will only run if controller is true and this is not a mobile platform.
        //It will also run on the Unity Editor if that is selected.
        if (controller == true && !Application.isMobilePlatform)
        {
            //First, check if a controller is detected. If there is NOT, close this object.
            if (!System.Array.Exists(Input.GetJoystickNames(), name => name != ""))
            {
                // Controller hints are the mirror of keyboard hints: they are removed when the
                // joystick name list holds no named entry.
                Destroy(this.gameObject);
            }

            // These checks mirror the keyboard names one for one, but they read the controller
            // button fields and convert them with FindJoystickButtonMatch.
            if (this.gameObject.name == "Jump Help Controller")
			{
				// If FindJoystickButtonMatch finds no mapping for the current platform, the hint
				// shows "ERR".
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpButtonController);
			}
			if (this.gameObject.name == "Liquid Help Controller")
			{
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().liquidButtonController);
			}
			if (this.gameObject.name == "Climb Help Controller")
			{
				// Climb, Lava and both companion guide variants show the jump button, as in the
				// keyboard stage.
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpButtonController);
			}
			if (this.gameObject.name == "Steam Help Controller")
			{
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().steamButtonController);
			}
			if (this.gameObject.name == "Companion Help Controller")
			{
				// The companion hint uses the switch button, and the bomb hint below uses the
				// summon button.
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().switchButtonController);
			}
			if (this.gameObject.name == "Bomb Help Controller")
			{
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().summonButtonController);
			}
			if (this.gameObject.name == "Lava Help Controller")
			{
				gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpButtonController);
			}
            //Companion Specific
            if (this.gameObject.name == "Companion Guide Button 1 Controller")
            {
                gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpButtonController);
            }
            if (this.gameObject.name == "Companion Guide Button 1 Controller Zeta")
            {
                gameObject.GetComponent<Text>().text = FindJoystickButtonMatch(GameObject.Find("Player Controls Manager").GetComponent<PlayerControlsManager>().jumpButtonController);
            }
        }
        
    }


    /// <summary>
    /// Only the four arrow key names are shortened; any other string comes back unchanged. For
    /// example, "LeftArrow" returns "Left" and "Space" returns "Space". The method is virtual, so a
    /// subclass can add more names.
    /// </summary>
    public virtual string ConvertKeyCodesToSomethingMoreBetterLooking(string keyString) //converts "LeftArrow" to "Left" etc. ag anything needed can go here.
    { 
		// The comparisons are exact and case-sensitive, so "uparrow" is passed through as it is.
		if(keyString == "UpArrow")
		{
			return "Up";
		}
		if(keyString == "DownArrow")
		{
			return "Down";
		}
		if(keyString == "LeftArrow")
		{
			return "Left";
		}
		if(keyString == "RightArrow")
		{
			return "Right";
		}

		else
		{
			// This fallback runs for every string that is not one of the four arrow names.
			return keyString;
		}

	}

	//Use this script for Xbox ONE controllers ONLY
	public virtual string FindJoystickButtonMatch (string joyButton)
	{
		//A Button
		if(joyButton == "joystick button 0")
		{
			// Each button block checks the same platform groups. The editor counts as the Windows
			// group whatever machine it runs on. Any platform not named in a block gets no return
			// there and falls through to the final "ERR".
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "A";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				// An OSX player gets "ERR" for buttons 0 to 4. That layout puts the face buttons
				// at 16 to 19 and the bumpers at 13 and 14.
				return "ERR";
			}


		}

		//B Button
		if(joyButton == "joystick button 1")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "B";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "ERR";
			}

		}

		//X Button
		if(joyButton == "joystick button 2")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "X";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "ERR";
			}

		}

		//Y Button
		if(joyButton == "joystick button 3")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "Y";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "ERR";
			}

		}


		//Left Bumper
		if(joyButton == "joystick button 4")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "LB";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "ERR";
			}

		}

		//Right Bumper
		if(joyButton == "joystick button 5")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "RB";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				// From button 5 up, the OSX player uses its own numbering. 5 to 8 are the
				// directions "UP", "DOWN", "LEFT" and "RIGHT", so the same button number gives a
				// different label than on Windows.
				return "UP";
			}

		}

		//Back Button
		if(joyButton == "joystick button 6")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "BACK";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "DOWN";
			}

		}
		//Start Button
		if(joyButton == "joystick button 7")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "START";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "LEFT";
			}

		}
		//LS - Click - possibly unused
		if(joyButton == "joystick button 8")
		{
			// From button 8 on, the Linux player leaves the Windows group and gets its own answers
			// in each block.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "LS";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "RIGHT";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				// On Linux, button 8 has no label. The stick clicks are at 9 and 10 instead, and
				// the directions at 11 to 14.
				return "ERR";
			}

		}
		//RS - Click
		if(joyButton == "joystick button 9")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "RS";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "START";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				// On Linux, "joystick button 9" gives "LS", while on Windows it gives "RS". The
				// same button number is labelled differently per platform.
				return "LS";
			}

		}
		//Unused blank ones start here
		if(joyButton == "joystick button 10")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				// Windows, WebGL and the editor label only buttons 0 to 9. Every higher button
				// returns "ERR" in that group.
				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				// The OSX player maps 9 to "START" and 10 to "BACK".
				return "BACK";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "RS";
			}

		}
		// On OSX button 11 is "LS"; on Linux it is "LEFT".
		if(joyButton == "joystick button 11")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "LS";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "LEFT";
			}

		}
		//The following buttons will probably never be used, flagged as ERR for possible use
		if(joyButton == "joystick button 12")
		{
			// Button 12 is "RS" on OSX and "RIGHT" on Linux.
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "RS";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "RIGHT";
			}

		}
		// Button 13 is "LB" on OSX and "UP" on Linux.
		if(joyButton == "joystick button 13")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "LB";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "UP";
			}

		}
		// Button 14 is "RB" on OSX and "DOWN" on Linux, the last Linux button with a label.
		if(joyButton == "joystick button 14")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "RB";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "DOWN";
			}

		}
		// Only the OSX player has a label for button 15.
		if(joyButton == "joystick button 15")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "CENTER BUTTON";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "ERR";
			}

		}
		// Buttons 16 to 19 are labelled only on the OSX player, as "A", "B", "X" and "Y". For
		// example, "joystick button 16" returns "A" there and "ERR" on Windows.
		if(joyButton == "joystick button 16")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "A";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "ERR";
			}

		}
		if(joyButton == "joystick button 17")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "B";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "ERR";
			}

		}
		if(joyButton == "joystick button 18")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "X";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "ERR";
			}

		}
		if(joyButton == "joystick button 19")
		{
			if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WebGLPlayer || Application.isEditor)
			{

				return "ERR";
			}
			else if (Application.platform == RuntimePlatform.OSXPlayer)
			{
				return "Y";
			}
			else if (Application.platform == RuntimePlatform.LinuxPlayer)
			{
				return "ERR";
			}

		}

		// Reached for any string not in the list, such as "joystick button 20" or a keyboard key
		// name. It is also reached for a listed button on a platform no block names, such as a
		// mobile player, where execution falls through every block.
		return "ERR";




	}
}
