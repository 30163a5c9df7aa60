/*
 * Chooses level pack one music by scene name: levels 1 to 10 get set1, 11 to 20 get set2, 21 to 30
 * get set3, and any other scene removes the player. The object that survives is kept across scene
 * loads and plays with a fixed pitch and volume. It is removed once the main menu becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPackAudio : MonoBehaviour
{
    public AudioClip set1;
    public AudioClip set2;
    public AudioClip set3;

    // Start is called before the first frame update
    public void Start()
    {

        // An older player carried over from a previous scene is found first, so this new copy is
        // dropped and the music continues without restarting.
        if (GameObject.Find("Level Pack 1 Audio") != this.gameObject)
        {
            Destroy(this.gameObject);
        }
        switch (SceneManager.GetActiveScene().name)
        {
            case "LP1L1":
            case "LP1L2":
            case "LP1L3":
            case "LP1L4":
            case "LP1L5":
            case "LP1L6":
            case "LP1L7":
            case "LP1L8":
            case "LP1L9":
            case "LP1L10":
                this.gameObject.GetComponent<AudioSource>().clip = set1;
                break;
            case "LP1L11":
            case "LP1L12":
            case "LP1L13":
            case "LP1L14":
            case "LP1L15":
            case "LP1L16":
            case "LP1L17":
            case "LP1L18":
            case "LP1L19":
            case "LP1L20":
                this.gameObject.GetComponent<AudioSource>().clip = set2;
                break;
            case "LP1L21":
            case "LP1L22":
            case "LP1L23":
            case "LP1L24":
            case "LP1L25":
            case "LP1L26":
            case "LP1L27":
            case "LP1L28":
            case "LP1L29":
            case "LP1L30":
                this.gameObject.GetComponent<AudioSource>().clip = set3;
                break;
            default:
                Destroy(this.gameObject);
                break;

        }
        // Destroy is deferred to the end of the frame, so a copy marked for removal still reaches
        // Play and the settings below during this Start.
        this.gameObject.GetComponent<AudioSource>().Play();
        DontDestroyOnLoad(this.gameObject);
        // Pitch and volume are set after Play and apply to the clip that is already playing.
        this.gameObject.GetComponent<AudioSource>().pitch = -0.7f;
        this.gameObject.GetComponent<AudioSource>().volume = 1.6f;
    }

    public void FixedUpdate()
    {
        // Only the menu ends this player; other non-level scenes loaded later leave it
        // playing.
        if (SceneManager.GetActiveScene().name == "Main Menu")
        {
            Destroy(this.gameObject);
        }
    }

}
