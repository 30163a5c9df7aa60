/*
 * Adapts tutorial text on start to whether a controller seems connected, judged by the first name
 * from Input.GetJoystickNames. Behaviour depends on the scene name. Some scenes destroy the
 * keyboard or controller variant of a hint by object name, and others replace the text with a
 * controller button label.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class GuideTextChanger : MonoBehaviour {

    public void Start()
    {
        string[] joystickNames = Input.GetJoystickNames();
        // An empty array falls back to an empty string, so having no names and having a blank
        // first name both take the no-controller branches.
        string firstJoystick = joystickNames.Length > 0 ? joystickNames[0] : "";

        //Destroy Unnecessary Write Up
        if (SceneManager.GetActiveScene().name == "W1L1")
        {
            switch (this.gameObject.name)
            {
                case "Guide Text 2":
                    if (firstJoystick != "")
                    {
                        Destroy(this.gameObject);
                    }

                    break;

                case "Guide Text 3/1":
                    if (firstJoystick != "")
                    {
                        Destroy(this.gameObject);
                    }

                    break;

                case "Guide + Text Liquid":
                    if (firstJoystick == "")
                    {
                        Destroy(this.gameObject);
                    }

                    break;

                case "Guide Text":
                    if (firstJoystick != "")
                    {
                        Destroy(this.gameObject);
                    }
                    break;

                case "Guide Text Controller":
                    if (firstJoystick == "")
                    {
                        Destroy(this.gameObject);
                    }

                    break;

                // Any other object name in this scene is treated as a controller-only hint and is
                // removed when no controller is found.
                default:
                    if (firstJoystick == "")
                    {
                        Destroy(this.gameObject);
                    }

                    break;
            }
        }

        if (SceneManager.GetActiveScene().name == "W2L1" && firstJoystick != "")
        {
            // Needs a Text component on this object; without a controller the scene's own text is
            // kept.
            this.gameObject.GetComponent<Text>().text = "       LB";
        }

        if (SceneManager.GetActiveScene().name == "W4L1" && firstJoystick != "")
        {
            this.gameObject.GetComponent<Text>().text = "B";
        }

        if (SceneManager.GetActiveScene().name == "W6L2" && firstJoystick != "")
        {
            this.gameObject.GetComponent<Text>().text = "X";
        }

        if(SceneManager.GetActiveScene().name == "W9L7")
        {
            // The Fly Controller hint is kept only with a controller and the Guide Text Fly hint
            // only without one; other names are left alone.
            if(this.gameObject.name == "Guide Text Fly Controller")
            {
                if(firstJoystick == "")
                {
                    Destroy(this.gameObject);
                }
            }
            else if(this.gameObject.name == "Guide Text Fly" && firstJoystick != "")
            {
                Destroy(this.gameObject);
            }
        }
    }
}
