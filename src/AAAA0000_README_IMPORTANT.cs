/*
 * Declares a component with one public text field, so attaching it shows the note in the
 * Inspector; nothing in the class reads or acts on it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AAAA0000_README_IMPORTANT : MonoBehaviour {
    public string message = "To anyone who's reading this: please remember that I wrote all this code back when I was only starting to learn how all this stuff works. I only knew the basics of the basics, and on multiple instances forgot that loops are a thing that exists. So please don't blame the headache you'll get from looking at this stuff at the current me. Do also note that the conversion from UnityScript to C# messed some stuff up. Thank you.";
}
