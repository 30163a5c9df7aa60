/*
 * Clears the loading image's sprite on start when the active scene is one of the ten levels named
 * LP1L1 to LP1L10.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingImageParent : MonoBehaviour
{

    public void Start()
    {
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
            // This takes the first Image on this object or its children, so only that one loses
            // its sprite.
            this.gameObject.GetComponentInChildren<Image>().sprite = null;
        }
    }
    
}
