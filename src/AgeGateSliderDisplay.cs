/*
 * Shows a slider's value as a text label and enables a confirm button the first time the slider's
 * value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AgeGateSliderDisplay : MonoBehaviour {

    [SerializeField]
    Slider slider;
    [SerializeField]
    Text text;
    [SerializeField]
    Button confirmButton;


    // Use this for initialization
    void Start () {
        text.text = "?";

        slider.onValueChanged.AddListener(delegate
        {
            confirmButton.interactable = true;
            UpdateDisplay();
        });
    }
	
    public void UpdateDisplay()
    {
        // At the maximum a plus sign is appended, so with maxValue 18 the label reads "18+".
        if(slider.value >= slider.maxValue)
        {
            text.text = slider.value + "+";
        }
        else
        {
            text.text = slider.value.ToString();
        }
    }

}
