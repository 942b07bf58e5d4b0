/*
 * Runs the main tap-battle scene on top of the shared TapsOfEradine state in toe. Awake and Start
 * load that state if it is null. Awake then starts two repeating timers (TapPerSecond and
 * OfferVideoReward), works out the offline gold bonus and sets the language from the device. Taps,
 * the per-second creature attack and special powers each send damage through toe. When toe reports
 * a kill, killCreature sets up the next enemy. UpdateInterface then redraws the HUD and saves. The
 * overlay panels (settings, promo, language, video, welcome, tutorials, congratulations) hide both
 * enemy objects while they are open and show them again when dismissed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine.Advertisements;

public class TapGame : MonoBehaviour {

    /// <summary>
    /// Static, so every TapGame reads and writes the same game state. Awake or Start loads it once,
    /// only while it is still null.
    /// </summary>
    public static TapsOfEradine toe;
    /// <summary>
    /// Resting position of the enemy, captured in Awake. JudderCreature snaps the enemy back to
    /// this point before and after each bob, so overlapping bobs cannot drift it.
    /// </summary>
    private float startingPositionX;
    private float startingPositionY;
    public GameObject settingsPanel;
    public GameObject bossTimerPanel;
    public GameObject fireParticle;
    public GameObject videoPanel;
    public ParticleSystem electricAttack;
    public ParticleSystem electricAttackEnemy;
    public ParticleSystem cosmoThunderStrike;
    /// <summary>
    /// Static. Awake stops it when the saved music setting is off.
    /// </summary>
    public static AudioSource music;

    public Animator aniCosmo;
    public Animator aniFrea;
    /// <summary>
    /// Index of the dpsCounters slot that DamageDisplay writes next. It runs 1 to totalDPSfields -
    /// 1 and then wraps to 1, so with 20 fields it cycles 1..19. SubmitPromoCode writes into the
    /// current slot without advancing the index.
    /// </summary>
    public int DPSRotate = 1;
    /// <summary>
    /// Step in the three-part swipe animation cycle used by Swipe: 0, 1, 2, then back to 0.
    /// </summary>
    public int swipeCount = 0;

    public GameObject DismissIntroButton;
    public GameObject welcomePanel;
    public Text welcomePanelText;
    /// <summary>
    /// DPSRotate reaches totalDPSfields - 1 (19), so dpsCounters must hold at least this many
    /// entries.
    /// </summary>
    private int totalDPSfields = 20;
    public InputField promoCode;

    public GameObject promoPanel;
    public GameObject languagePanel;

    public GameObject SpecialPower1;
    public GameObject SpecialPower2;
    public GameObject SpecialPower3;
    public GameObject SpecialPower4;
    public GameObject SpecialPower5;
    public GameObject SpecialPower6;

    public Sprite CosmoFrontSprite;
    public Sprite GraveSprite;

    public Animator animated_coinReward;
    public Animator animated_VideoReward; 

    public GameObject tutorialPanelOne;
    public GameObject tutorialPanelTwo;
    public GameObject congratsPanel;
    /// <summary>
    /// Holds the congratulations text as first read from the panel, still containing {TIMESPAN}. It
    /// is filled lazily by killCreature.
    /// </summary>
    private string congratsText;

    public GameObject enemyAnimatedObject;
    public GameObject enemyStaticObject;

    public GameObject promoCodeButton;

    /// <summary>
    /// Pool of floating Text objects for damage numbers and promo messages. Rotating through them
    /// lets several hits animate at once without sharing one Text.
    /// </summary>
    public List<GameObject> dpsCounters;
    public Text Interface_EnemyName;
    public Text Interface_EnemyHealth;
    public Text Interface_StageNumber;

    public Text Interface_PlayerGold;
    public Text Interface_PlayerHearts;
    public Text Interface_PlayerShards;
    public Text Interface_TapDamage;
    public Text Interface_CreatureDamage;
    public Text Interface_DamagePerSecond;
    public Text Interface_Enemies;
    public Text Interface_BossPanel_BossCountdown;
    public Image Interface_CollectVideoBonus;

    public Slider Interface_HealthPointsSlider;
    public Slider Interface_BossPanel_BossTimer;    
    public Text Interface_StageName;
    public Text Interface_PlayerUpgradesText;
    public Text Interface_CreaturesText;
    public Text Interface_HeartsGalleryText;
    public Text Interface_CurrentDPSText;
    public Text Interface_TapDPSText;
    public Text Interface_CreatureDPSText;
    public Text Interface_AboutToEText;
    public Text Interface_StatisticsText;
    public Text Interface_PromoCodeText;
    public Text Interface_LanguageText;
    public Text Interface_MusicText;
    public Text Interface_SFXText;
    public Text Interface_Tutorial_HowToPlay_01;
    public Text Interface_Tutorial_HowToPlay_02;
    public Text Interface_Tutorial_HowToPlay_03;
    public Text Interface_Tutorial_HowToPlay_04;
    public Text Interface_Tutorial_HowToPlay_05;
    public Text Interface_Tutorial_Button_01;
    public Text Interface_Welcome_Welcome_01;
    public Text Interface_Welcome_Welcome_02;
    public Text Interface_Welcome_Welcome_Button01;
    public Text Interface_Welcome_Welcome_Button02;
    public Text Interface_Tutorial2_HowToPlay_01;
    public Text Interface_Tutorial2_HowToPlay_02;
    public Text Interface_Tutorial2_HowToPlay_03;
    public Text Interface_Tutorial2_HowToPlay_04;
    public Text Interface_Tutorial2_Button_01;

    /// <summary>
    /// True when the current enemy is drawn by the static Image rather than the animated sprite.
    /// killCreature sets it, and JudderCreature reads it to pick which object to move.
    /// </summary>
    bool isUnanimatedVisible = false;

	// Use this for initialization
	void Start () {
        // Awake runs before Start, so toe is normally loaded already; the null check keeps Start
        // working whichever runs first.
        if (toe == null)
        {
            toe = TapsOfEradine.LoadSavedData();
        }        

        // Both enemy objects start hidden. They are shown again below only when the intro has been
        // viewed. Otherwise they stay hidden behind the welcome panel until ThanksDismiss or
        // ThanksTutorialDone activates them.
        enemyStaticObject.SetActive(false);
        enemyAnimatedObject.SetActive(false);
        // Needs toe to be loaded, and also saves it.
        UpdateInterface();
        settingsPanel.SetActive(false);
        videoPanel.SetActive(false);
        bossTimerPanel.SetActive(false);

        if (toe.introMessage.hasViewed)
        {
            welcomePanel.SetActive(false);
            enemyStaticObject.SetActive(true);
            enemyAnimatedObject.SetActive(true);
        }
        else
        {
            welcomePanel.SetActive(true);
        }

        promoPanel.SetActive(false);
        languagePanel.SetActive(false);
        tutorialPanelOne.SetActive(false);
        tutorialPanelTwo.SetActive(false);
        congratsPanel.SetActive(false);
    
    }

    void Awake()
    {
        if (toe == null)
        {
            toe = TapsOfEradine.LoadSavedData();
        }
        
        // The music setting is only applied here at load.
        if (toe.settings.music == false)
        {
            music.Stop();
        }

        // Starts at once and repeats every second. Each tick adds play time and lets helper
        // creatures deal their damage.
        InvokeRepeating("TapPerSecond", 0, 1f); //no delay, repeat every 1s
        // The start position is read before anything can judder the enemy, so it records the true
        // resting point.
        var animatedCreatureSpriteRenderer = enemyAnimatedObject.GetComponent<SpriteRenderer>();
        startingPositionX = animatedCreatureSpriteRenderer.transform.position.x;
        startingPositionY = animatedCreatureSpriteRenderer.transform.position.y;
        // Must run before anything else stamps lastAwake, because it measures the gap since the
        // previous stamp and then overwrites it.
        calculateOfflineBonus();

        // OfferVideoReward is only a check. videoRewards.CalculateShowVideo decides whether the
        // panel actually opens on a given tick.
        InvokeRepeating("OfferVideoReward", 5, 60); //wait 5 seconds, show video every 60 seconds
        // Any exception from the language lookup or switch is swallowed, so Awake still reaches
        // UpdateStaticInterface.
        try
        {
            // Application.systemLanguage.ToString() gives the enum name, such as "English" or
            // "ChineseSimplified", which GetISOCode maps.
            Localizatron.Instance.SetLanguage(GetISOCode(Application.systemLanguage.ToString()));

        } catch (Exception)
        {
            //do nothing
        }
        UpdateStaticInterface();
    }

    /// <summary>
    /// Maps SystemLanguage enum names to the locale codes passed to Localizatron. Any name not
    /// listed, such as "Russian", falls back to "en-US".
    /// </summary>
    public string GetISOCode(string language)   {
        switch (language)
        {
            case "English": return "en-US";
            case "Japanese": return "jp-JP";
            case "Spanish": return "es-ES";
            case "Italian": return "it-IT";
            case "French": return "fr-FR";
            case "German": return "de-DE";
            case "Thai": return "th-TH";
            case "Korean": return "ko-KR";
            case "ChineseSimplified": return "zh-CN";
        }

        return "en-US";
    }

    /// <summary>
    /// Pays gold for time away: (long)(level × 1.61) × level × minutes away, using ability 0's
    /// level, with minutes capped at 2400. For example, level 10 away 100 minutes gives 16 × 10 ×
    /// 100 = 16000. Level 3 away 10 minutes gives 4 × 3 × 10 = 120, because the first cast
    /// truncates 4.83 to 4. Gaps of 5 minutes or less pay nothing.
    /// </summary>
    private void calculateOfflineBonus()
    {
        var offlineDiff = (DateTime.Now) - toe.lastAwake;
        // Found by object name, so the scene needs an active object called CollectCoins holding an
        // Image, or GetComponent is called on null.
        GameObject coinRewardText = GameObject.Find("CollectCoins");
        var textImage = coinRewardText.GetComponent<Image>();

        if (offlineDiff.TotalMinutes > 5)
        {
            toe.offlineBonus = (long)(toe.player.abilities[0].Level * 1.61) * toe.player.abilities[0].Level * ((offlineDiff.TotalMinutes > 2400) ? 2400 : (long)offlineDiff.TotalMinutes);

            // Any paid bonus is at least 100. For example, level 1 away 60 minutes computes 1 × 1
            // × 60 = 60 and is raised to 100.
            if (toe.offlineBonus < 100)
            {
                toe.offlineBonus = 100;
            }

            // The collect icon and its coin animation are shown or hidden by alpha alone, not by
            // deactivating them.
            textImage.color = Color.white;
            animated_coinReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        }
        else
        {
            toe.offlineBonus = 0;
            textImage.color = new Color(1f, 1f, 1f, 0f);
            animated_coinReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }
        
        // The stamp is written even when nothing is paid, so the next gap counts from this launch.
        toe.lastAwake = DateTime.Now;
    }

    /// <summary>
    /// Shows the pending offline bonus as floating text, adds it to gold, clears it and hides the
    /// collect icon. UpdateInterface then redraws the gold total and saves.
    /// </summary>
    public void CollectBonus()
    {
        GameObject bonusText = GameObject.Find("Interface/CoinRewardText");
        Text text = bonusText.GetComponent<Text>();
        text.text = string.Format("{0}<size=\"30\">g</size>", Numberwang.FormatLong(toe.offlineBonus));
        // The first call snaps the text fully opaque, and the second fades it to transparent over
        // half a second, while FadeAway lifts it.
        text.CrossFadeAlpha(1, 0, false);
        text.CrossFadeAlpha(0, .5f, false);
        StartCoroutine("FadeAway", text);

        GameObject coinBonus = GameObject.Find("CollectCoins");
        var textImage = coinBonus.GetComponent<Image>();
        toe.player.assets.Gold += toe.offlineBonus;
        // Zeroed straight after paying, so a second press adds nothing.
        toe.offlineBonus = 0;

        textImage.color = new Color(1f, 1f, 1f, 0f);
        animated_coinReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        UpdateInterface();
    }

    /// <summary>
    /// Rewrites every fixed label from the current Localizatron language. Awake and ChooseLanguage
    /// call it, so labels follow each language change.
    /// </summary>
    private void UpdateStaticInterface()
    {
        Interface_StageName.text = Localizatron.Instance.Translate("STAGE");
        Interface_PlayerUpgradesText.text = Localizatron.Instance.Translate("PlayerUpgrades");
        Interface_CreaturesText.text = Localizatron.Instance.Translate("Creatures");
        Interface_HeartsGalleryText.text = Localizatron.Instance.Translate("HeartsGallery");
        Interface_CurrentDPSText.text = Localizatron.Instance.Translate("CurrentDPS");
        Interface_TapDPSText.text = Localizatron.Instance.Translate("TapDPS");
        Interface_CreatureDPSText.text = Localizatron.Instance.Translate("CreatureDPS");
        Interface_LanguageText.text = Localizatron.Instance.Translate("Language");
        Interface_AboutToEText.text = Localizatron.Instance.Translate("AboutToE");
        Interface_StatisticsText.text = Localizatron.Instance.Translate("Statistics");
        Interface_PromoCodeText.text = Localizatron.Instance.Translate("PromoCode");
        // Picks the on or off key from the saved setting. The sound label below works the same
        // way.
        Interface_MusicText.text = Localizatron.Instance.Translate((toe.settings.music ? Localizatron.Instance.Translate("MusicOn") : Localizatron.Instance.Translate("MusicOff")));
        Interface_SFXText.text = Localizatron.Instance.Translate(toe.settings.sfx ? Localizatron.Instance.Translate("SoundOn") : Localizatron.Instance.Translate("SoundOff"));

        // Converts literal backslash-n sequences in translated strings into real line breaks.
        Interface_Welcome_Welcome_01.text = Localizatron.Instance.Translate("Interface_Welcome_Welcome_01").Replace("\\n", "\n");
        Interface_Welcome_Welcome_02.text = Localizatron.Instance.Translate("Interface_Welcome_Welcome_02").Replace("\\n", "\n");

        Interface_Welcome_Welcome_Button01.text = Localizatron.Instance.Translate("Begin");
        Interface_Welcome_Welcome_Button02.text = Localizatron.Instance.Translate("ReadTutorial");

        Interface_Tutorial_HowToPlay_01.text = Localizatron.Instance.Translate("Interface_Tutorial_HowToPlay_01");
        Interface_Tutorial_HowToPlay_02.text = Localizatron.Instance.Translate("Interface_Tutorial_HowToPlay_02").Replace("\\n", "\n");
        Interface_Tutorial_HowToPlay_03.text = Localizatron.Instance.Translate("Interface_Tutorial_HowToPlay_03");
        Interface_Tutorial_HowToPlay_04.text = Localizatron.Instance.Translate("Interface_Tutorial_HowToPlay_04");
        Interface_Tutorial_HowToPlay_05.text = Localizatron.Instance.Translate("Interface_Tutorial_HowToPlay_05");
        Interface_Tutorial_Button_01.text = Localizatron.Instance.Translate("Next");

        Interface_Tutorial2_HowToPlay_01.text = Localizatron.Instance.Translate("Interface_Tutorial2_HowToPlay_01");
        Interface_Tutorial2_HowToPlay_02.text = Localizatron.Instance.Translate("Interface_Tutorial2_HowToPlay_02");
        Interface_Tutorial2_HowToPlay_03.text = Localizatron.Instance.Translate("Interface_Tutorial2_HowToPlay_03");
        Interface_Tutorial2_HowToPlay_04.text = Localizatron.Instance.Translate("Interface_Tutorial2_HowToPlay_04");
        Interface_Tutorial2_Button_01.text = Localizatron.Instance.Translate("BeginGame");
    }

    /// <summary>
    /// Redraws the live HUD from toe, then saves it. Taps, the per-second tick, rewards, special
    /// powers and kills all call it, so the game is saved that often.
    /// </summary>
    private void UpdateInterface()
    {
        // List.Find returns the first creature with HitPoints above zero, or null when none is
        // left, in which case reading Name throws. A living creature must exist whenever this
        // runs.
        Interface_EnemyName.text = toe.currentLevel.creatures.Find(t => t.HitPoints > 0).Name;
        Interface_EnemyHealth.text = toe.currentLevel.creatures.Find(t => t.HitPoints > 0).HitPoints + " HP";
        // currentCreature is zero-based, so index 0 of 10 creatures shows "1 of 10".
        Interface_Enemies.text = string.Format("{0} of {1}", toe.currentLevel.currentCreature + 1, toe.currentLevel.creatures.Count);
        Interface_StageNumber.text = string.Format("{0}", toe.currentLevel.levelNumber);

        Interface_PlayerGold.text = string.Format("{0}g", Numberwang.FormatLong(toe.player.assets.Gold));
        Interface_PlayerHearts.text = string.Format("{0}g", Numberwang.FormatLong(toe.player.assets.Hearts));
        Interface_PlayerShards.text = string.Format("{0}g", Numberwang.FormatLong(toe.player.assets.Shards));

        Interface_TapDamage.text = string.Format("{0}", toe.player.tapDamage);
        Interface_CreatureDamage.text = string.Format("{0}", toe.player.creatureDamage);
        Interface_DamagePerSecond.text = string.Format("{0}", toe.tappingDamage);
        Interface_HealthPointsSlider.value = toe.currentLevel.creatures[toe.currentLevel.currentCreature].HitPoints;
        
        //Creature Chibis
        for (int charIndex = 0; charIndex < toe.player.creatures.FindAll(t => t.Level > 0).Count; charIndex++)
        {
            UpdateCreatures(toe.player.creatures[charIndex], charIndex);
        }

        // The Frea sprite is only made opaque here; this method never hides it again.
        if (Ability.isFreaVisible())
        {
            var spriteRenderer = aniFrea.GetComponent<SpriteRenderer>();
            spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
        }
        //Video Reward
        if (toe.videoRewards.isReadyForCollection)
        {
            Interface_CollectVideoBonus.color = Color.white;
            animated_VideoReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);

        } else
        {
            
            Interface_CollectVideoBonus.color = new Color(1f, 1f, 1f, 0f);
            animated_VideoReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
        }

        //SpecialPowers
        if (toe.player.abilities[2].Level > 0)
        {
            Image img = SpecialPower1.GetComponent<Image>();
            img.sprite = CosmoFrontSprite;
            if (toe.player.abilities[2].activeCooldown > DateTime.Now)
            {
                SpecialPower1.GetComponentInChildren<Text>().text = string.Format("{0}:{1}", (toe.player.abilities[2].activeCooldown - DateTime.Now).Minutes.ToString("00"), (toe.player.abilities[2].activeCooldown - DateTime.Now).Seconds.ToString("00"));
            } else
            {
                SpecialPower1.GetComponentInChildren<Text>().text = string.Empty;
            }
        }

        if (toe.player.abilities[3].Level > 0)
        {
            Image img = SpecialPower2.GetComponent<Image>();
            img.sprite = Resources.Load<Sprite>("GUI/Chibis/Frea");

            if (toe.player.abilities[3].activeCooldown > DateTime.Now)
            {
                SpecialPower2.GetComponentInChildren<Text>().text = System.String.Format("{0}:{1}", (toe.player.abilities[3].activeCooldown - DateTime.Now).Minutes.ToString("00"), (toe.player.abilities[3].activeCooldown - DateTime.Now).Seconds.ToString("00"));
            } else
            {
                SpecialPower2.GetComponentInChildren<Text>().text = string.Empty;
            }
        }
        toe.SaveData();
    }

    /// <summary>
    /// Sets portrait slot charIndex, found by the path CharacterMap/Character plus a three-digit
    /// index (7 gives Character007). A dead creature gets the grave sprite. A living one gets the
    /// chibi loaded from GUI/Chibis under the name ImageNameFromName returns.
    /// </summary>
    private void UpdateCreatures(HelperCreature creature, int charIndex)
    {
        if (creature.isDead == true)
        {
            GameObject charImage = GameObject.Find(String.Format("CharacterMap/Character{0}", charIndex.ToString("000")));
            Image cp = charImage.GetComponent<Image>();
            cp.sprite = GraveSprite;
            cp.color = Color.white;
        }
        else
        {
            GameObject charImage = GameObject.Find(String.Format("CharacterMap/Character{0}", charIndex.ToString("000")));
            Image cp = charImage.GetComponent<Image>();
            cp.sprite = Resources.Load<Sprite>(String.Format("GUI/Chibis/{0}", HelperCreature.ImageNameFromName(creature.Name)));
            cp.color = Color.white;
        }        
    }

    // Update is called once per frame
    void Update () {
	
	}

    /// <summary>
    /// Called every second by InvokeRepeating from Awake.
    /// </summary>
    public void TapPerSecond()
    {
        // Play time is counted only when stats exist.
        if (toe.stats != null)
        {
            toe.stats.timePlayed += new TimeSpan(0, 0, 0, 1);

            toe.stats.currentRun += new TimeSpan(0,0,0,1);
        }

        // tappingDamage is reset to creatureDamage each second, and TapScreen shows tappingDamage
        // after each tap.
        toe.tappingDamage = toe.player.creatureDamage;
        Interface_DamagePerSecond.text = string.Format("{0}", toe.tappingDamage);
        // CreatureAttack returns true when this tick's damage kills the enemy, which triggers
        // setup of the next one.
        if (toe.CreatureAttack())
        {
            killCreature();
        }
        // With no helper damage, no number, judder or UpdateInterface happens on this tick, so the
        // tick also does not save.
        if (toe.player.creatureDamage > 0)
        {
            DamageDisplay(toe.player.creatureDamage);
            StartCoroutine("JudderCreature");
            toe.player.creatureDamage = toe.player.creatureDamage;
            UpdateInterface();
        }
    }

    /// <summary>
    /// Shows a floating number in the next rotating counter slot. It snaps the text visible, fades
    /// it over half a second and lifts it with FadeAway. bigHit uses larger sizes, and
    /// special-power strikes use it.
    /// </summary>
    private void DamageDisplay(long creatureDPS, bool bigHit = false)
    {
        dpsCounters[DPSRotate].SetActive(true);
        Text txt = dpsCounters[DPSRotate].GetComponent<Text>();
        if (!bigHit)
        {
            txt.text = string.Format("{0}<size=\"30\">DPS</size>", Numberwang.FormatLong(creatureDPS));
        }
        else
        {
            txt.text = string.Format("<size=\"120\">{0}</size><size=\"60\">DPS</size>", Numberwang.FormatLong(creatureDPS));
        }
        txt.CrossFadeAlpha(1, 0, false);
        txt.CrossFadeAlpha(0, .5f, false);
        StartCoroutine("FadeAway", txt);
        DPSRotate ++;
        // Wraps to 1, not 0, so slot 0 is never used for damage numbers.
        if (DPSRotate == totalDPSfields)
        {
            DPSRotate = 1;
        }
    }

    /// <summary>
    /// Counts 300 down to 0 in steps of 0.1 second, 301 steps or about 30 seconds, showing
    /// counter/10 (157 shows "15.7"). If killCreature has not stopped it by then, the boss is
    /// failed.
    /// </summary>
    private IEnumerator BossCountdown()
    {
        Interface_BossPanel_BossCountdown.text = "30.0";
        Interface_BossPanel_BossTimer.value = 30f;
        int counter = 300;

        while (counter >= 0)
        {
            Interface_BossPanel_BossCountdown.text = (counter / 10d).ToString("0.0");
            Interface_BossPanel_BossTimer.value = (counter / 10f);
            yield return new WaitForSeconds(0.1f);
            counter--;
        }

        // Reached only when the countdown runs out. A kill stops the coroutine by name first, so
        // this line does not run after a kill.
        toe.BossFailed();
        HideTimer();
        UpdateInterface();
    }

    /// <summary>
    /// Lifts the text 3 units per step for 120 steps, up to 357 units above the start, then snaps
    /// it back. The returned text sits in place, ready for its next use.
    /// </summary>
    private IEnumerator FadeAway(Text txt)
    {
        float startingPos = txt.transform.position.y;

        for (int i = 0; i < 120; i++)
        {
            txt.transform.position = new Vector3(txt.transform.position.x, startingPos + (i * 3));
            // WaitForSeconds resumes on the first frame after the delay, so a delay this short
            // gives about one step per frame.
            yield return new WaitForSeconds(0.0012f);
        }

        txt.transform.position = new Vector3(txt.transform.position.x, startingPos);
    }

    /// <summary>
    /// Same lift as FadeAway, but the object is deactivated at the end. The dismissed panels use
    /// it, so it must be moved back to its position before SetActive hides it.
    /// </summary>
    private IEnumerator FadeAwayGameObject(GameObject txt)
    {
        float startingPos = txt.transform.position.y;

        for (int i = 0; i < 120; i++)
        {
            txt.transform.position = new Vector3(txt.transform.position.x, startingPos + (i * 3));
            yield return new WaitForSeconds(0.0012f);
        }

        txt.transform.position = new Vector3(txt.transform.position.x, startingPos);
        txt.SetActive(false);
    }

    /// <summary>
    /// Slides the object down from 360 units above its start. The last step, i = 1, leaves it 3
    /// units above where it began.
    /// </summary>
    private IEnumerator FadeInGameObject(GameObject txt)
    {
        float startingPos = txt.transform.position.y;

        for (int i = 120; i > 0; --i)
        {
            txt.transform.position = new Vector3(txt.transform.position.x, startingPos + (i * 3));
            yield return new WaitForSeconds(0.0012f);
        }
    }

    /// <summary>
    /// Text version of FadeInGameObject, with the same 360-to-3 unit slide.
    /// </summary>
    private IEnumerator FadeInText(Text txt)
    {
        float startingPos = txt.transform.position.y;

        for (int i = 120; i > 0; --i)
        {
            txt.transform.position = new Vector3(txt.transform.position.x, startingPos + (i * 3));
            yield return new WaitForSeconds(0.0012f);
        }
    }

    /// <summary>
    /// Button version of FadeAway: it lifts the button 357 units and then restores it.
    /// </summary>
    private IEnumerator FadeAwayButton(Button txt)
    {
        float startingPos = txt.transform.position.y;

        for (int i = 0; i < 120; i++)
        {
            txt.transform.position = new Vector3(txt.transform.position.x, startingPos + (i * 3));
            yield return new WaitForSeconds(0.0012f);
        }

        txt.transform.position = new Vector3(txt.transform.position.x, startingPos);
    }

    /// <summary>
    /// Bobs the visible enemy up by i/3 units, from 0 to about 9.7, and back down. It yields 0.05
    /// seconds on every tenth step, three pauses each way, so a bob lasts about 0.3 seconds. The
    /// two branches differ only in whether the static Image or the animated SpriteRenderer moves.
    /// </summary>
    private IEnumerator JudderCreature()
    {
        if (isUnanimatedVisible)
        {
            Image img = enemyStaticObject.GetComponent<Image>();
            img.transform.position = new Vector3(startingPositionX, startingPositionY);
            float startingPos = img.transform.position.y;
            float lowerEdge = img.transform.position.x;

            for (int i = 0; i < 30; i++)
            {
                img.transform.position = new Vector3(img.transform.position.x, startingPos + (((float)i) / 3));
                if (i % 10 == 0)
                {
                    yield return new WaitForSeconds(0.05f);
                }
            }

            for (int i = 30; i > 0; --i)
            {
                img.transform.position = new Vector3(img.transform.position.x, startingPos + (((float)i) / 3));
                if (i % 10 == 0)
                {
                    yield return new WaitForSeconds(0.05f);
                }
            }

            img.transform.position = new Vector3(startingPositionX, startingPositionY);
        }
        else
        {
            SpriteRenderer img = enemyAnimatedObject.GetComponent<SpriteRenderer>();
            img.transform.position = new Vector3(startingPositionX, startingPositionY);
            float startingPos = img.transform.position.y;
            float lowerEdge = img.transform.position.x;

            for (int i = 0; i < 30; i++)
            {
                img.transform.position = new Vector3(img.transform.position.x, startingPos + (((float)i) / 3));
                if (i % 10 == 0)
                {
                    yield return new WaitForSeconds(0.05f);
                }
            }

            for (int i = 30; i > 0; --i)
            {
                img.transform.position = new Vector3(img.transform.position.x, startingPos + (((float)i) / 3));
                if (i % 10 == 0)
                {
                    yield return new WaitForSeconds(0.05f);
                }
            }

            img.transform.position = new Vector3(startingPositionX, startingPositionY);
        }
    }

    /// <summary>
    /// Handles one tap: it plays the next swipe animation, lets toe apply the tap and handles a
    /// kill. It then shows the tap damage, judders the enemy and redraws and saves.
    /// </summary>
    public void TapScreen() {
        Swipe();
        if (toe.Tap())
        {
            killCreature();
        }
        DamageDisplay(toe.tappingDamage);
        StartCoroutine("JudderCreature");
        UpdateInterface();
    }

    /// <summary>
    /// Sets up the display for the creature now at currentLevel.currentCreature and ends any boss
    /// timer. On a new-game completion it also shows the congratulations panel and resets the run.
    /// </summary>
    private void killCreature()
    {
        // Stopping by name works because BossCountdown is always started with the string overload
        // of StartCoroutine.
        StopCoroutine("BossCountdown");
        HideTimer();
        GameObject slider = GameObject.Find("Interface/HealthPointsSlider");
        Slider s = slider.GetComponent<Slider>();
        // The creature's HitPoints become the slider maximum. UpdateInterface then sets the slider
        // value.
        s.maxValue = toe.currentLevel.creatures[toe.currentLevel.currentCreature].HitPoints;

        var imageString = Creature.GetImageLocationByName(toe.currentLevel.creatures[toe.currentLevel.currentCreature].Name);

        // Minion creatures are drawn smaller: 50 instead of 80 for the animated object, and 1
        // instead of 1.6 for the static one.
        if (toe.currentLevel.creatures[toe.currentLevel.currentCreature].Name.Contains("Minion"))
        {
            enemyAnimatedObject.transform.localScale = new Vector3(50, 50, 1);
            enemyStaticObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            enemyAnimatedObject.transform.localScale = new Vector3(80, 80, 1);
            enemyStaticObject.transform.localScale = new Vector3(1.6f, 1.6f, 1);
        }
         
        // An image path containing Minion loads an animator controller for the animated object and
        // hides the static image by alpha. Any other path loads a still sprite and hides the
        // animated object by scaling it to zero.
        if (imageString.Contains("Minion")) {
            
            var animator = enemyAnimatedObject.GetComponent<Animator>();
            animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(imageString);

            var image2 = enemyStaticObject.GetComponent<Image>();
            image2.color = new Color(1f, 1f, 1f, 0f); //fade out

            isUnanimatedVisible = false;
        } else
        {
            var image = enemyStaticObject.GetComponent<Image>();
            image.sprite = Resources.Load<Sprite>(imageString);
            image.color = new Color(1f, 1f, 1f, 1f);

            // Must come after the scale set above, or the 80 or 50 scale would show the animated
            // object again.
            enemyAnimatedObject.transform.localScale = new Vector3(0, 0, 1);
            isUnanimatedVisible = true;
        }

        // Boss creatures open the timer panel and start the 30-second countdown, started by name
        // so a kill can stop it.
        if (toe.currentLevel.creatures[toe.currentLevel.currentCreature].Name.Contains("Boss"))
        {
            bossTimerPanel.SetActive(true);
            StartCoroutine("BossCountdown");
        }

        if (toe.newGameStart)
        {
            congratsPanel.SetActive(true);
            toe.newGameStart = false;
            // Fills only arguments 1 and 2: whole hours from TotalHours and the Minutes part. A
            // run of 26 hours 15 minutes reads "26 hours and 15 minutes".
            var tsTxt = String.Format("{1} hours and {2} minutes", toe.stats.currentRun.Days, Math.Floor(toe.stats.currentRun.TotalHours), toe.stats.currentRun.Minutes);
            GameObject txt = GameObject.Find("Congratulations/CongratsText");
            Text txt2 = txt.GetComponent<Text>();
            // Replaces the {TIMESPAN} placeholder in the panel text as it was first shown, so each
            // run's time replaces the one before.
            if (congratsText == null) congratsText = txt2.text;
            txt2.text = congratsText.Replace("{TIMESPAN}", tsTxt);
            // Resets the run timer and gold and hides the enemies until RebootGame, then saves the
            // reset state.
            toe.stats.currentRun = new TimeSpan(0, 0, 0);
            toe.player.assets.Gold = 0;
            enemyStaticObject.SetActive(false);
            enemyAnimatedObject.SetActive(false);
            toe.SaveData();
            UpdateInterface();
        }
    }
         
    /// <summary>
    /// Fires the next of three swipe triggers in turn, so three taps play Swipe, SwipeAgain and
    /// SwipeThrice.
    /// </summary>
    private void Swipe() {
        switch (swipeCount)
        {
            case 0:
                aniCosmo.SetTrigger("Swipe");
                ++swipeCount;
                break;
            case 1:
                aniCosmo.SetTrigger("SwipeAgain");
                ++swipeCount;
                break;
            case 2:
                aniCosmo.SetTrigger("SwipeThrice");
                swipeCount = 0;
                break;
            default:
                break;
        }
    }

    private void HideTimer()
    {
        if (bossTimerPanel.activeInHierarchy == true)
        {
            bossTimerPanel.SetActive(false);
        }
    }

    public void ToggleSettings()
    {
        // The enemies are set from the panel's new state, read after the toggle, so they show
        // exactly when settings is closed.
        settingsPanel.SetActive(!settingsPanel.activeInHierarchy);
        enemyAnimatedObject.SetActive(!settingsPanel.activeInHierarchy);
        enemyStaticObject.SetActive(!settingsPanel.activeInHierarchy);
    }

    /// <summary>
    /// Passing true plays a rewarded ad only if it is ready; otherwise nothing happens and the
    /// panel stays open. HandleShowResult receives the outcome. Passing false declines the offer,
    /// closes the panel and shows the enemies again.
    /// </summary>
    public void VideoReward(bool watch)
    {
        if (watch)
        {
            if (Advertisement.IsReady("rewardedVideo"))
            {
                var options = new ShowOptions { resultCallback = HandleShowResult };
                Advertisement.Show("rewardedVideo", options);
            }
        } else
        {
            toe.videoRewards.lastWatched = false;
            videoPanel.SetActive(false);
            enemyStaticObject.SetActive(true);
            enemyAnimatedObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the offer panel only when videoRewards.CalculateShowVideo agrees. The text shows
    /// rewardAmount and the lower-cased reward type, and the enemies are hidden while the panel is
    /// up.
    /// </summary>
    public void OfferVideoReward()
    {
        if (toe.videoRewards.CalculateShowVideo())
        {
            videoPanel.SetActive(true);
            enemyStaticObject.SetActive(false);
            enemyAnimatedObject.SetActive(false);
            GameObject text = GameObject.Find("VideoRewardPanel/RewardText");
            Text text1 = text.GetComponent<Text>();
            text1.text = string.Format("Would you like to watch a short video and receive <size=66><color=#ffff00>{0} {1}</color></size> as a reward?", Numberwang.FormatLong(toe.videoRewards.rewardAmount), toe.videoRewards.rewardOffered.ToString().ToLower());
        }
    }

    /// <summary>
    /// Ad result callback. Success, Skipped or Failed goes to videoRewards. Only a finished ad
    /// redraws the HUD, which shows the collect icon if the reward is now ready. The enemies are
    /// shown again whatever the result.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        //1. Take away Panel
        videoPanel.SetActive(false);

        switch(result)
        {
            case ShowResult.Finished:
                toe.videoRewards.Success();
                UpdateInterface();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                toe.videoRewards.Skipped();
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                toe.videoRewards.Failed();
                break;
        }

        //display enemies
        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
    }

    /// <summary>
    /// Does nothing unless a reward is waiting. The floating text reads rewardAmount after
    /// CollectReward, so it shows whatever value CollectReward leaves there. UpdateInterface then
    /// hides the collect icon if the flag is now clear.
    /// </summary>
    public void CollectVideoReward()
    {
        if (toe.videoRewards.isReadyForCollection)
        {
            toe.videoRewards.CollectReward();
            GameObject bonusText = GameObject.Find("Interface/VideoRewardText");
            Text text = bonusText.GetComponent<Text>();
            text.text = string.Format("{0}<size=\"30\">{1}</size>", toe.videoRewards.rewardAmount, toe.videoRewards.rewardOffered.ToString().ToLower());
            text.CrossFadeAlpha(1, 0, false);
            text.CrossFadeAlpha(0, .5f, false);
            StartCoroutine("FadeAway", text);

            animated_VideoReward.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            UpdateInterface();
        }
    }   

    /// <summary>
    /// Marks the intro as seen and saves, so Start skips the welcome panel next launch. It fades
    /// out the panel's texts and images over half a second, slides the panel up and deactivates it.
    /// Button backgrounds and labels turn transparent at once.
    /// </summary>
    public void ThanksDismiss()
    {
        toe.introMessage.hasViewed = true;

        // GetComponentsInChildren skips inactive children by default, so only components currently
        // showing are faded.
        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Text>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 0, false);
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Image>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 0, false);
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, .5f, false);
        }

        StartCoroutine("FadeAwayGameObject", welcomePanel);

        for(int i = 0; i < welcomePanel.GetComponentsInChildren<Button>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0f);
        }

        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
        toe.SaveData();
    }
    /// <summary>
    /// Closes the welcome panel like ThanksDismiss but opens the first tutorial page instead of the
    /// enemies. The enemies stay hidden until ThanksTutorialDone.
    /// </summary>
    public void ThanksTutorial()
    {
        toe.introMessage.hasViewed = true;

        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Text>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 0, false);
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Image>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 0, false);
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Button>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 0f);
        }

        StartCoroutine("FadeAwayGameObject", welcomePanel);
        toe.SaveData();

        tutorialPanelOne.SetActive(true);
        // The page is placed at a fixed screen position before fading in. Each element starts
        // transparent and fades in over 2.5 seconds.
        tutorialPanelOne.transform.position = new Vector3(450, 1002);

        for (int i = 0; i < tutorialPanelOne.GetComponentsInChildren<Text>().Length; ++i)
        {
            tutorialPanelOne.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, 0, false);
            tutorialPanelOne.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 2.5f, false);
        }

        for (int i = 0; i < tutorialPanelOne.GetComponentsInChildren<Image>().Length; ++i)
        {
            tutorialPanelOne.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, 0, false);
            tutorialPanelOne.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 2.5f, false);
        }
    }

    /// <summary>
    /// Swaps tutorial page one for page two with the same fade-out and 2.5-second fade-in.
    /// </summary>
    public void ThanksTutorialTwo()
    {
        for (int i = 0; i < tutorialPanelOne.GetComponentsInChildren<Text>().Length; ++i)
        {
            tutorialPanelOne.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 0, false);
            tutorialPanelOne.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < tutorialPanelOne.GetComponentsInChildren<Image>().Length; ++i)
        {
            tutorialPanelOne.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 0, false);
            tutorialPanelOne.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, .5f, false);
        }

        StartCoroutine("FadeAwayGameObject", tutorialPanelOne);

        tutorialPanelTwo.SetActive(true);
        tutorialPanelTwo.transform.position = new Vector3(450, 1002);

        for (int i = 0; i < tutorialPanelTwo.GetComponentsInChildren<Text>().Length; ++i)
        {
            tutorialPanelTwo.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, 0, false);
            tutorialPanelTwo.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 2.5f, false);
        }

        for (int i = 0; i < tutorialPanelTwo.GetComponentsInChildren<Image>().Length; ++i)
        {
            tutorialPanelTwo.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, 0, false);
            tutorialPanelTwo.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 2.5f, false);
        }

        // Restores the button opacity that ThanksTutorialDone sets to zero, so the page shows
        // correctly if it is opened again.
        tutorialPanelTwo.GetComponentInChildren<Button>().GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// Closes tutorial page two, shows the enemies and saves.
    /// </summary>
    public void ThanksTutorialDone()
    {
        for (int i = 0; i < tutorialPanelTwo.GetComponentsInChildren<Text>().Length; ++i)
        {
            tutorialPanelTwo.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 0, false);
            tutorialPanelTwo.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < tutorialPanelTwo.GetComponentsInChildren<Image>().Length; ++i)
        {
            tutorialPanelTwo.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 0, false);
            tutorialPanelTwo.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, .5f, false);
        }

        tutorialPanelTwo.GetComponentInChildren<Button>().GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        StartCoroutine("FadeAwayGameObject", tutorialPanelTwo);

        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
        toe.SaveData();
    }

    /// <summary>
    /// Reopens the welcome panel from settings. It resets the panel's position, slides it down into
    /// view and fades it in over 2.5 seconds.
    /// </summary>
    public void ShowThanks()
    {
        settingsPanel.SetActive(false);
        enemyStaticObject.SetActive(false);
        enemyAnimatedObject.SetActive(false);

        welcomePanel.SetActive(true);
        welcomePanel.transform.position = new Vector3(450, 1002);

        StartCoroutine("FadeInGameObject", welcomePanel);

        // Makes button backgrounds and labels opaque again, undoing the transparency that
        // ThanksDismiss and ThanksTutorial apply.
        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Button>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1.0f);
            welcomePanel.GetComponentsInChildren<Button>()[i].GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, 1.0f);
        }


        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Text>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, 0, false);
            welcomePanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 2.5f, false);
        }

        for (int i = 0; i < welcomePanel.GetComponentsInChildren<Image>().Length; ++i)
        {
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, 0, false);
            welcomePanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 2.5f, false);
        }

        
    }

    public void DismissPromo()
    {
        promoPanel.SetActive(false);
        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
    }

    public void ShowPromo()
    {
        settingsPanel.SetActive(false);
        promoPanel.SetActive(true);
        enemyStaticObject.SetActive(false);
        enemyAnimatedObject.SetActive(false);
    }

    /// <summary>
    /// The entered text is upper-cased before validation. A code counts as accepted only with a
    /// nonzero rewardAmount and isUsed false. A result with isUsed true shows "Used Code", and
    /// anything else shows "Invalid Code".
    /// </summary>
    public void SubmitPromoCode()
    {
        var validatedCode = PromoCode.Validate(promoCode.text.ToUpper());

        if (validatedCode.rewardAmount != 0 && (validatedCode.isUsed == false))
        {
            validatedCode.isUsed = true;
            // An accepted code is marked used, recorded in usedCodes and loaded as a ready video
            // reward, so CollectVideoReward pays it out.
            toe.usedCodes.Add(validatedCode);

            toe.videoRewards.rewardAmount = validatedCode.rewardAmount;
            toe.videoRewards.rewardOffered = validatedCode.rewardOffered;
            toe.videoRewards.isReadyForCollection = true;

            Text txt = dpsCounters[DPSRotate].GetComponent<Text>();
            // The format string has no placeholders, so the text is "+", the amount and the reward
            // name joined, for example "+500" followed by the reward name.
            txt.text = string.Format("+" + validatedCode.rewardAmount + validatedCode.rewardOffered, "");
            txt.CrossFadeAlpha(1, 0, false);
            txt.CrossFadeAlpha(0, .5f, false);
            StartCoroutine("FadeAway", txt);
        } else if (validatedCode.isUsed == true)
        {
            Text txt = dpsCounters[DPSRotate].GetComponent<Text>();
            txt.text = string.Format("Used Code", "");
            txt.CrossFadeAlpha(1, 0, false);
            txt.CrossFadeAlpha(0, .5f, false);
            StartCoroutine("FadeAway", txt);
        } else
        {
            Text txt = dpsCounters[DPSRotate].GetComponent<Text>();
            txt.text = string.Format("Invalid Code", "");
            txt.CrossFadeAlpha(1, 0, false);
            txt.CrossFadeAlpha(0, .5f, false);
            StartCoroutine("FadeAway", txt);
        }

        promoPanel.SetActive(false);
        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
        UpdateInterface();
    }

    /// <summary>
    /// Stores the choice, switches Localizatron to it and relabels the fixed interface text. It
    /// expects a locale code of the kind Awake passes from GetISOCode.
    /// </summary>
    public void ChooseLanguage(string language)
    {
        toe.settings.language = language;
        languagePanel.SetActive(false);
        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);
        Localizatron.Instance.SetLanguage(language);
        UpdateStaticInterface();
    }

    public void SeeLanguage()
    {
        languagePanel.SetActive(true);
        settingsPanel.SetActive(false);
        enemyStaticObject.SetActive(false);
        enemyAnimatedObject.SetActive(false);
    }

    /// <summary>
    /// Button 1 fires ability 2 and button 2 fires ability 3, each only when its cooldown has
    /// passed and its level is above zero. Firing sets the cooldown end to now plus cooldownPeriod
    /// and starts a per-second countdown label. The damage lands 2 seconds later through
    /// EnemyElectricHit. Other button numbers only redraw.
    /// </summary>
    public void SpecialPower(int buttonNumber)
    {

        if (buttonNumber == 1)
        {
            if (toe.player.abilities[2].activeCooldown < DateTime.Now && toe.player.abilities[2].Level > 0)
            {
                toe.player.abilities[2].activeCooldown = DateTime.Now + toe.player.abilities[2].cooldownPeriod;
                InvokeRepeating("RenderCooldownSpecialPower1", 0, 1f);
                aniCosmo.SetTrigger("ThunderStrike");
                // Ability 2's strike effect starts now and is stopped after 2 seconds, when the
                // damage lands.
                Invoke("ThunderStrikeParticle", 0);
                StartCoroutine(EnemyElectricHit(2f, toe.player.abilities[2].DPS));
                Invoke("ThunderStrikeParticleStop", 2f);
            }
        }
        else if (buttonNumber == 2)
        {
            if (toe.player.abilities[3].activeCooldown < DateTime.Now && toe.player.abilities[3].Level > 0)
            {
                toe.player.abilities[3].activeCooldown = DateTime.Now + toe.player.abilities[3].cooldownPeriod;
                InvokeRepeating("RenderCooldownSpecialPower2", 0, 1f);
                aniFrea.SetTrigger("ThunderWang");
                
                // Ability 3's effect waits 2 seconds, the same delay as its damage.
                Invoke("ThunderWangParticle", 2);
                StartCoroutine(EnemyElectricHit(2f, toe.player.abilities[3].DPS));
            }
        }

        UpdateInterface();
    }

    public void ThunderWangParticle()
    {
        electricAttack.Play();
    }

    /// <summary>
    /// After the delay, plays the enemy hit effect and shows the damage as a big floating number.
    /// It then applies the damage through toe, which returns true when the enemy dies.
    /// </summary>
    private IEnumerator EnemyElectricHit(float strikeDelay, long attackDamage)
    {
        yield return new WaitForSeconds(strikeDelay);
        electricAttackEnemy.Play();

        DamageDisplay(attackDamage, true);

        if (toe.SpecialAttack(attackDamage))
        {
            killCreature();
        }
    }

    public void ThunderStrikeParticle()
    {
        // The strike effect plays at four times normal speed.
        cosmoThunderStrike.playbackSpeed = 4;
        cosmoThunderStrike.Play();
    }

    public void ThunderStrikeParticleStop()
    {
        cosmoThunderStrike.Stop();
    }

    /// <summary>
    /// Runs every second while ability 2 cools down and cancels itself once the cooldown has
    /// passed. The last countdown text stays until UpdateInterface clears it.
    /// </summary>
    public void RenderCooldownSpecialPower1()
    {
        if (toe.player.abilities[2].activeCooldown > DateTime.Now)
        {
            SpecialPower1.GetComponentInChildren<Text>().text = string.Format("{0}:{1}", (toe.player.abilities[2].activeCooldown - DateTime.Now).Minutes.ToString("00"), (toe.player.abilities[2].activeCooldown - DateTime.Now).Seconds.ToString("00"));
        } else
        {
            CancelInvoke("RenderCooldownSpecialPower1");
        }
    }

    /// <summary>
    /// Same countdown for ability 3, writing to the second power button.
    /// </summary>
    public void RenderCooldownSpecialPower2()
    {
        if (toe.player.abilities[3].activeCooldown > DateTime.Now)
        {
            SpecialPower2.GetComponentInChildren<Text>().text = string.Format("{0}:{1}", (toe.player.abilities[3].activeCooldown - DateTime.Now).Minutes.ToString("00"), (toe.player.abilities[3].activeCooldown - DateTime.Now).Seconds.ToString("00"));
        }
        else
        {
            CancelInvoke("RenderCooldownSpecialPower2");
        }
    }

    /// <summary>
    /// Fades out and deactivates the congratulations panel and shows the enemies again.
    /// killCreature has already reset gold and the run timer.
    /// </summary>
    public void RebootGame()
    {
        for (int i = 0; i < congratsPanel.GetComponentsInChildren<Text>().Length; ++i)
        {
            congratsPanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(1, 0, false);
            congratsPanel.GetComponentsInChildren<Text>()[i].CrossFadeAlpha(0, .5f, false);
        }

        for (int i = 0; i < congratsPanel.GetComponentsInChildren<Image>().Length; ++i)
        {
            congratsPanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(1, 0, false);
            congratsPanel.GetComponentsInChildren<Image>()[i].CrossFadeAlpha(0, .5f, false);
        }

        congratsPanel.GetComponentInChildren<Button>().GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        StartCoroutine("FadeAwayGameObject", congratsPanel);

        enemyStaticObject.SetActive(true);
        enemyAnimatedObject.SetActive(true);

    }

}
