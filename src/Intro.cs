/*
 * Shows an intro while the game scene loads. Awake hides the triangles and loading text. A
 * coroutine then starts the load with activation held back, plays the animations and audio, and
 * after 3.6 seconds shows the text and releases the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer[] triangles;
    [SerializeField]
    private Animation[] animations;
    [SerializeField]
    private AudioSource audioSource;
    [SerializeField]
    private RectTransform loadingText;
    [SerializeField]
    private string gameSceneName;
    private AsyncOperation sceneLoadOperation;

    private void Awake()
    {
        foreach (SpriteRenderer triangle in triangles)
        {
            Color color = triangle.color;
            color.a = 0;
            triangle.color = color;
        }

        loadingText.localScale = Vector3.zero;
    }

    private void Start()
    {
        StartCoroutine(LoadGame());
    }

    private IEnumerator LoadGame()
    {
        sceneLoadOperation = SceneManager.LoadSceneAsync(gameSceneName);
        // Without this, the finished load would replace the intro scene before the intro ends.
        sceneLoadOperation.allowSceneActivation = false;

        yield return new WaitForSeconds(0.1f);
        foreach (Animation animation in animations)
            animation.Play();

        audioSource.Play();

        yield return new WaitForSeconds(3.5f);

        loadingText.localScale = Vector3.one;
        // If loading is still running, the switch happens once it completes.
        sceneLoadOperation.allowSceneActivation = true;
    }
}
