using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadTitleScreen : MonoBehaviour
{
    // Start is called before the first frame update
    public IEnumerator Start()
    {
        //Load next scene in background
        yield return null;

        //Begin to load the Scene asynchronously
        AsyncOperation ao = SceneManager.LoadSceneAsync("Main Menu");
        //Don't let Scene activate until user presses the space bar
        ao.allowSceneActivation = false;
        // While activation is held back, progress stops at 0.9 and isDone stays false. So this
        // loop runs every frame until Space is pressed.
        while (!ao.isDone)
        {
            //Output progress - ao.progress is the bottleneck, not the rest
            float progress = Mathf.Clamp01(ao.progress / 0.9f);
            Debug.Log("Loading progress: " + (progress * 100) + "%");
            //Check if Scene has loaded
            if (ao.progress == 0.9f)
            {
                Debug.Log("Press a key to start");
                //Activate the Scene
                if (Input.GetKeyDown(KeyCode.Space))
                {
                    ao.allowSceneActivation = true;
                }
            }
            yield return null;
        }
    }
}
