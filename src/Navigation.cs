/*
 * Button handlers that switch scenes and toggle audio settings. Each scene handler first adds the
 * LoadingPanel scene on top, then a coroutine loads the target scene in Single mode, which unloads
 * every loaded scene, the panel included. BackToVolcano holds the new scene back for at least
 * m_minDuration seconds, while the other handlers load it on the next frame. Music and SFX flip
 * flags in TapGame.toe.settings and relabel the pressed button with a translated string.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Navigation : MonoBehaviour
{
    /// <summary>
    /// Minimum seconds LoadSceneAsync keeps the loading panel up before activating the new scene.
    /// </summary>
    private float m_minDuration = 2f;

	// Use this for initialization
	void Start ()
	{
  
	}
	
	// Update is called once per frame
	void Update () {
  
  	}

    public void BackToVolcano()
    {
        // The panel is added without replacing the current scene, so it shows until the
        // Single-mode load below removes it.
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsync("TapScreenVolcano"));
	}

    public void UnlockedScene()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("UnlockedScenes"));
	}

    public void CreaturesScene()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("CreaturesScene"));
    }

    public void PlayerUpgradeScene()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("PlayerUpgrades"));
	}

    public void ShardsScene()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("RewardsScene"));
	}

    public void PlayerStatistics()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("GameStatistics"));
    }

    /// <summary>
    /// Music also starts or stops the persistent AudioSource held in TapGame.music, so the new
    /// setting takes effect at once.
    /// </summary>
    public void Music(Text buttonText)
    {
        TapGame.toe.settings.music = !TapGame.toe.settings.music;
        buttonText.text = (TapGame.toe.settings.music)? Localizatron.Instance.Translate("MusicOn") : Localizatron.Instance.Translate("MusicOff");

		if (TapGame.toe.settings.music)
		{
			TapGame.music.Play();
		}

		if (!TapGame.toe.settings.music)
		{
			TapGame.music.Stop();
		}
    }

    /// <summary>
    /// Only the flag and label change here; sound effects elsewhere are expected to read
    /// settings.sfx.
    /// </summary>
    public void SFX(Text buttonText)
    {
		TapGame.toe.settings.sfx = !TapGame.toe.settings.sfx;
		buttonText.text = (TapGame.toe.settings.sfx) ? Localizatron.Instance.Translate("SoundOn") : Localizatron.Instance.Translate("SoundOff");
    }

    public void Achievements()
    {
        SceneManager.LoadSceneAsync("LoadingPanel", LoadSceneMode.Additive);
        StartCoroutine(LoadSceneAsyncInstant("AchievementsScene"));
	}

    protected IEnumerator LoadSceneAsync(string SceneName)
    {
        // Time.time does not advance within a frame, so on this first run the check below sees the
        // full 2 seconds still to go.
        float endTime = Time.time + m_minDuration;

        // start the async operation first
        AsyncOperation aox = SceneManager.LoadSceneAsync(SceneName, LoadSceneMode.Single);

        // block it from activating
        aox.allowSceneActivation = false;

        // wait til end-time
        if (Time.time < endTime)
        {
            yield return new WaitForSeconds(endTime - Time.time);
        }

        // With activation blocked, Unity loads only up to about 90% and waits; setting this lets
        // the switch finish.
        aox.allowSceneActivation = true;
    }

    protected IEnumerator LoadSceneAsyncInstant(string SceneName)
    {
        // Waiting one frame lets the additive panel request start before the synchronous load
        // replaces everything.
        yield return null;
        SceneManager.LoadScene(SceneName, LoadSceneMode.Single);
    }
}
