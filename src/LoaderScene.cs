/*
 * Switches to the next gameplay scene as soon as this scene starts. It also offers a coroutine,
 * started by continueDownload, that shows progress text and loads an asset bundle from a local
 * file path before loading that same scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Contrary to popular belief, this does not download anything at all only deals with files in APK and".expansion".
/// </summary>
public class LoaderScene : MonoBehaviour
{
    private string expPath;
    private bool alreadyLogged = false;

    private bool downloadStarted = false;

    private string nextScene = "TapScreenVolcano";
    
    //Use this for initialization
    void Start()
    {
       
        SceneManager.LoadScene(nextScene);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void continueDownload()
    {
        // Each call starts another coroutine; the downloadStarted flag in loadLevel lets only the
        // first one fetch.
        StartCoroutine(loadLevel());
    }
    protected IEnumerator loadLevel()
    {
        string mainPath = string.Empty;

        GameObject go = GameObject.Find("DownloadWarning");
        Text txt = go.GetComponent<Text>();
        txt.text = "Processing... Please wait...\r\n";
        int dot = 1;
        // Repeats only while mainPath is null; it starts empty and nothing here changes it, so the
        // body runs once, waiting half a second and showing one dot.
        do
        {
            yield return new WaitForSeconds(0.5f);
            go = GameObject.Find("DebugText");
            txt = go.GetComponent<Text>();
            txt.text = "Waiting for OBB path " + mainPath + (dot == 1 ? "." : dot == 2 ? ".." : "...") + "\r\n";
            dot++;
            if (dot == 4)
            {
                dot = 1;
            }
        }
        while (mainPath == null);

        if (!downloadStarted)
        {
            downloadStarted = true;

            string uri = "file://" + mainPath;

            WWW www = WWW.LoadFromCacheOrDownload(uri, 0);

            txt.text += "Loading from " + uri + "\r\n";
            yield return www;

            // On error the message is appended and this scene stays; otherwise the next scene
            // replaces it.
            if (www.error != null)
            {
                txt.text += "wwww error " + www.error + "\r\n";
            }
            else
            {
                SceneManager.LoadScene(nextScene);
            }

        }
    }
    
}
