/*
 * Labels a UI Text with the current level when the scene starts. On Start it reads the active
 * scene's name and, if it is one of the ninety names of the form W<world>L<level> (worlds 1 to 9,
 * levels 1 to 10), writes the matching "Level world-level" string into the Text component on the
 * same GameObject. Any other scene name leaves the text as it was set in the editor. Nothing is
 * stored between frames, and the class holds no fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Must sit on a GameObject that also carries a UnityEngine.UI.Text, since every case looks that
/// component up on its own GameObject and writes to its text.
/// </summary>
public class LevelIntroText : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        string levelName;
        // Scene.name is the scene asset's name without folder path or file extension, so renaming
        // a scene file in the project changes the string matched below.
        levelName = SceneManager.GetActiveScene().name;

        // C# string switches compare exactly and case-sensitively, so names such as "w1l1" or
        // "W1L01" fall through every case. There is no default branch: an unmatched name, such as
        // a menu scene, writes nothing and the Text keeps its editor value.
        switch (levelName)
        {
            // Each case maps W<a>L<b> to "Level a-b"; for example, a scene named W1L1 gets the
            // label "Level 1-1". Only the matching branch runs, so GetComponent is called once per
            // Start.
            case "W1L1":
                GetComponent<Text>().text = "Level 1-1";
                break;
            case "W1L2":
                GetComponent<Text>().text = "Level 1-2";
                break;
            case "W1L3":
                GetComponent<Text>().text = "Level 1-3";
                break;
            case "W1L4":
                GetComponent<Text>().text = "Level 1-4";
                break;
            case "W1L5":
                GetComponent<Text>().text = "Level 1-5";
                break;
            case "W1L6":
                GetComponent<Text>().text = "Level 1-6";
                break;
            case "W1L7":
                GetComponent<Text>().text = "Level 1-7";
                break;
            case "W1L8":
                GetComponent<Text>().text = "Level 1-8";
                break;
            case "W1L9":
                GetComponent<Text>().text = "Level 1-9";
                break;
            // Level 10 uses two digits in both forms: W1L10 becomes "Level 1-10". Exact matching
            // keeps it apart from W1L1, so the order of the cases does not matter.
            case "W1L10":
                GetComponent<Text>().text = "Level 1-10";
                break;
            // World 2 repeats the same ten-level pattern; a scene named W2L4, for instance, yields
            // "Level 2-4".
            case "W2L1":
                GetComponent<Text>().text = "Level 2-1";
                break;
            case "W2L2":
                GetComponent<Text>().text = "Level 2-2";
                break;
            case "W2L3":
                GetComponent<Text>().text = "Level 2-3";
                break;
            case "W2L4":
                GetComponent<Text>().text = "Level 2-4";
                break;
            case "W2L5":
                GetComponent<Text>().text = "Level 2-5";
                break;
            case "W2L6":
                GetComponent<Text>().text = "Level 2-6";
                break;
            case "W2L7":
                GetComponent<Text>().text = "Level 2-7";
                break;
            case "W2L8":
                GetComponent<Text>().text = "Level 2-8";
                break;
            case "W2L9":
                GetComponent<Text>().text = "Level 2-9";
                break;
            case "W2L10":
                GetComponent<Text>().text = "Level 2-10";
                break;
            // World 3 follows the same mapping: a scene named W3L7 is shown as "Level 3-7".
            case "W3L1":
                GetComponent<Text>().text = "Level 3-1";
                break;
            case "W3L2":
                GetComponent<Text>().text = "Level 3-2";
                break;
            case "W3L3":
                GetComponent<Text>().text = "Level 3-3";
                break;
            case "W3L4":
                GetComponent<Text>().text = "Level 3-4";
                break;
            case "W3L5":
                GetComponent<Text>().text = "Level 3-5";
                break;
            case "W3L6":
                GetComponent<Text>().text = "Level 3-6";
                break;
            case "W3L7":
                GetComponent<Text>().text = "Level 3-7";
                break;
            case "W3L8":
                GetComponent<Text>().text = "Level 3-8";
                break;
            case "W3L9":
                GetComponent<Text>().text = "Level 3-9";
                break;
            case "W3L10":
                GetComponent<Text>().text = "Level 3-10";
                break;
            // World 4 follows the same mapping; a scene for an eleventh level in any world has no
            // case here and will show the editor text until one is added.
            case "W4L1":
                GetComponent<Text>().text = "Level 4-1";
                break;
            case "W4L2":
                GetComponent<Text>().text = "Level 4-2";
                break;
            case "W4L3":
                GetComponent<Text>().text = "Level 4-3";
                break;
            case "W4L4":
                GetComponent<Text>().text = "Level 4-4";
                break;
            case "W4L5":
                GetComponent<Text>().text = "Level 4-5";
                break;
            case "W4L6":
                GetComponent<Text>().text = "Level 4-6";
                break;
            case "W4L7":
                GetComponent<Text>().text = "Level 4-7";
                break;
            case "W4L8":
                GetComponent<Text>().text = "Level 4-8";
                break;
            case "W4L9":
                GetComponent<Text>().text = "Level 4-9";
                break;
            case "W4L10":
                GetComponent<Text>().text = "Level 4-10";
                break;
            // World 5: names W5L1 to W5L10 map to "Level 5-1" through "Level 5-10", with the world
            // number taken from the digit after W.
            case "W5L1":
                GetComponent<Text>().text = "Level 5-1";
                break;
            case "W5L2":
                GetComponent<Text>().text = "Level 5-2";
                break;
            case "W5L3":
                GetComponent<Text>().text = "Level 5-3";
                break;
            case "W5L4":
                GetComponent<Text>().text = "Level 5-4";
                break;
            case "W5L5":
                GetComponent<Text>().text = "Level 5-5";
                break;
            case "W5L6":
                GetComponent<Text>().text = "Level 5-6";
                break;
            case "W5L7":
                GetComponent<Text>().text = "Level 5-7";
                break;
            case "W5L8":
                GetComponent<Text>().text = "Level 5-8";
                break;
            case "W5L9":
                GetComponent<Text>().text = "Level 5-9";
                break;
            case "W5L10":
                GetComponent<Text>().text = "Level 5-10";
                break;
            // World 6: the digits after L become the part after the dash, so W6L9 gives "Level
            // 6-9".
            case "W6L1":
                GetComponent<Text>().text = "Level 6-1";
                break;
            case "W6L2":
                GetComponent<Text>().text = "Level 6-2";
                break;
            case "W6L3":
                GetComponent<Text>().text = "Level 6-3";
                break;
            case "W6L4":
                GetComponent<Text>().text = "Level 6-4";
                break;
            case "W6L5":
                GetComponent<Text>().text = "Level 6-5";
                break;
            case "W6L6":
                GetComponent<Text>().text = "Level 6-6";
                break;
            case "W6L7":
                GetComponent<Text>().text = "Level 6-7";
                break;
            case "W6L8":
                GetComponent<Text>().text = "Level 6-8";
                break;
            case "W6L9":
                GetComponent<Text>().text = "Level 6-9";
                break;
            case "W6L10":
                GetComponent<Text>().text = "Level 6-10";
                break;
            // World 7: W7L2 gives "Level 7-2"; the label text is built by hand in each case, so a
            // typo here shows on screen unchanged.
            case "W7L1":
                GetComponent<Text>().text = "Level 7-1";
                break;
            case "W7L2":
                GetComponent<Text>().text = "Level 7-2";
                break;
            case "W7L3":
                GetComponent<Text>().text = "Level 7-3";
                break;
            case "W7L4":
                GetComponent<Text>().text = "Level 7-4";
                break;
            case "W7L5":
                GetComponent<Text>().text = "Level 7-5";
                break;
            case "W7L6":
                GetComponent<Text>().text = "Level 7-6";
                break;
            case "W7L7":
                GetComponent<Text>().text = "Level 7-7";
                break;
            case "W7L8":
                GetComponent<Text>().text = "Level 7-8";
                break;
            case "W7L9":
                GetComponent<Text>().text = "Level 7-9";
                break;
            case "W7L10":
                GetComponent<Text>().text = "Level 7-10";
                break;
            // World 8 keeps the same form; W8L10 gives "Level 8-10".
            case "W8L1":
                GetComponent<Text>().text = "Level 8-1";
                break;
            case "W8L2":
                GetComponent<Text>().text = "Level 8-2";
                break;
            case "W8L3":
                GetComponent<Text>().text = "Level 8-3";
                break;
            case "W8L4":
                GetComponent<Text>().text = "Level 8-4";
                break;
            case "W8L5":
                GetComponent<Text>().text = "Level 8-5";
                break;
            case "W8L6":
                GetComponent<Text>().text = "Level 8-6";
                break;
            case "W8L7":
                GetComponent<Text>().text = "Level 8-7";
                break;
            case "W8L8":
                GetComponent<Text>().text = "Level 8-8";
                break;
            case "W8L9":
                GetComponent<Text>().text = "Level 8-9";
                break;
            case "W8L10":
                GetComponent<Text>().text = "Level 8-10";
                break;
            // World 9 is the last one handled; a scene named W10L1 matches nothing and keeps the
            // editor text.
            case "W9L1":
                GetComponent<Text>().text = "Level 9-1";
                break;
            case "W9L2":
                GetComponent<Text>().text = "Level 9-2";
                break;
            case "W9L3":
                GetComponent<Text>().text = "Level 9-3";
                break;
            case "W9L4":
                GetComponent<Text>().text = "Level 9-4";
                break;
            case "W9L5":
                GetComponent<Text>().text = "Level 9-5";
                break;
            case "W9L6":
                GetComponent<Text>().text = "Level 9-6";
                break;
            case "W9L7":
                GetComponent<Text>().text = "Level 9-7";
                break;
            case "W9L8":
                GetComponent<Text>().text = "Level 9-8";
                break;
            case "W9L9":
                GetComponent<Text>().text = "Level 9-9";
                break;
            // W9L10 is the final case and gives "Level 9-10", completing ninety cases in all: nine
            // worlds of ten levels each.
            case "W9L10":
                GetComponent<Text>().text = "Level 9-10";
                break;
        }

    }
}
