/*
 * Fills the statistics screen once, in Start, by writing each counter from TapGame.toe.stats into
 * the Text on an object found by name. Start does not load saved data, so TapGame.toe must already
 * be set when this scene opens.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class GameStatistics : MonoBehaviour
{
    public GameStatistics() { }

	// Use this for initialization
	void Start ()
    {
        UpdateScreen();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void UpdateScreen()
    {
        // Every label is looked up with GameObject.Find, so each of these named objects must exist
        // and be active in the scene.
        GameObject go = GameObject.Find("TapsValue");
        Text t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.Taps, false);

        go = GameObject.Find("MonsterKillsValue");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.MonstersKills, false);

        go = GameObject.Find("BossKillsValue");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.BossKills, false);

        go = GameObject.Find("BossFailsValue");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.BossFails, false);

        go = GameObject.Find("CriticalHitsValue");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.CriticalHits, false);

        go = GameObject.Find("GalleriesUnlocked");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.GalleriesUnlocked, false);

        go = GameObject.Find("ArtworkUnlocked");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.ArtworkUnlocked, false);

        go = GameObject.Find("SecretArt");
        t = go.GetComponent<Text>();
        t.text = Numberwang.FormatLong(TapGame.toe.stats.SecretArtworkUnlocked, false);

        go = GameObject.Find("TimePlayed");
        t = go.GetComponent<Text>();
        // Hours are the whole hours of the span, so 26 hours of play shows as "26".
        t.text = string.Format("{0}:{1}:{2}", ((int)TapGame.toe.stats.timePlayed.TotalHours).ToString("00"), TapGame.toe.stats.timePlayed.Minutes.ToString("00"), TapGame.toe.stats.timePlayed.Seconds.ToString("00"));

        go = GameObject.Find("DaysPlayed");
        t = go.GetComponent<Text>();
        // Counts whole days since installDate by the local clock, with any part day dropped: 1 day
        // and 23 hours shows "1d".
        t.text = (DateTime.Now - TapGame.toe.stats.installDate).Days.ToString() + "d";

        go = GameObject.Find("CurrentRun");
        t = go.GetComponent<Text>();
        // The current run uses the same hours:minutes:seconds layout as time played, with hours
        // not wrapped at 24.
        t.text = string.Format("{0}:{1}:{2}", ((int)TapGame.toe.stats.currentRun.TotalHours).ToString("00"), TapGame.toe.stats.currentRun.Minutes.ToString("00"), TapGame.toe.stats.currentRun.Seconds.ToString("00"));
        Interface.UpdateAssets();
    }


}
