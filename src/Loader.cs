using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loading Screen. Waits at least a minimum duration before activating the loaded scene.
/// </summary>

public class Loader : MonoBehaviour
{
    // Loading screen UI
    [SerializeField]
    public FadeSprite m_blackScreenCover;
    // Minimum duration of the loading
    [SerializeField]
    private float m_minDuration = 2.0f;

    // Use this for initialization
    void Start()
    {
        // Start the coroutine to load the scene
        StartCoroutine(LoadScene("TapScreenVolcano"));
    }

    void Update()
    {
    }

    #region HELPER METHODS
    /// <summary>
    /// Loads the scene asynchronously.
    /// It is started by Start.
    /// </summary>
    /// <returns>The scene.</returns>
    /// <param name="sceneName">The name of the scene to load.</param>
    public IEnumerator LoadScene(string sceneName)
    {

        // Store the earliest time at which the scene may be activated
        float endTime = Time.time + m_minDuration;
        

        // endTime is taken before loading starts, so load time counts toward the minimum rather
        // than adding to it.
        AsyncOperation op = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Single);
        // The loaded scene is held back until this becomes true; setting it true before loading
        // finishes lets the scene open as soon as it is ready.
        op.allowSceneActivation = false;
        // Wait at least for the min duration to show the loading screen
        if (Time.time < endTime)
        {
            yield return new WaitForSeconds(endTime - Time.time);
        }
        op.allowSceneActivation = true;
    }
    #endregion
}
