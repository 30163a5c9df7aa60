/*
 * Plays level music for scenes LP2L1 through LP2L10 from one named object kept alive across scene
 * loads, and removes it when the menu or credits scene becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelPack2Audio : MonoBehaviour
{
    public AudioClip set1;


    public virtual void Start()
    {
        // Find returns the first object with this name, so an older player carried over from an
        // earlier scene wins and this copy is removed.
        if (GameObject.Find("Level Pack 2 Audio") != this.gameObject)
        {
            Destroy(this.gameObject);
        }
        switch (SceneManager.GetActiveScene().name)
        {
            case "LP2L1":
            case "LP2L2":
            case "LP2L3":
            case "LP2L4":
            case "LP2L5":
            case "LP2L6":
            case "LP2L7":
            case "LP2L8":
            case "LP2L9":
            case "LP2L10":
                this.gameObject.GetComponent<AudioSource>().clip = set1;
                break;
            default:
                Destroy(this.gameObject);
                break;
        }
        if (this.gameObject.GetComponent<AudioSource>())
        {
            this.gameObject.GetComponent<AudioSource>().Play();
        }

        DontDestroyOnLoad(this.gameObject);
    }

    public virtual void FixedUpdate()
    {
        // Checked every physics step because the object outlives scene loads and its Start never
        // reruns.
        if(SceneManager.GetActiveScene().name == "Main Menu" || SceneManager.GetActiveScene().name == "LP2 Credits"){
            Destroy(this.gameObject);
        }
    }
}
