/*
 * Builds and refreshes the creature list screen from the player's creatures, and handles purchases
 * made from it. Start loads saved data into TapGame.toe if no game is held yet. CreateInterface
 * then fills the panel already in the scene with creature 0 and clones one panel for each further
 * creature. Each panel's BuyUpgrade object gets a HelperCreatureObj pointing at its creature, and
 * LevelUpButton reads it to decide what to revive or level up. Every click ends in
 * UpdateInterface, which redraws the active panels from the shared game state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class CreaturesScene : MonoBehaviour
{
    /// <summary>
    /// Only checked for null: if it is unassigned, no creature panels are filled and only
    /// Interface.UpdateAssets runs.
    /// </summary>
    public GameObject cP;

    public CreaturesScene() { }

	// Use this for initialization
	void Start ()
    {
        // Saved data is loaded only when TapGame.toe holds no game yet, so state kept in memory by
        // another scene is reused.
        if (TapGame.toe == null)
        {
            TapGame.toe = TapsOfEradine.LoadSavedData();
        }

        CreateInterface();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void CreateInterface()
    {
        if (cP != null)
        {
            GameObject canvas = GameObject.Find("CharacterPanel");
            updateCharacterPanel(GameObject.Find("CharacterPanel"), TapGame.toe.player.creatures[0]);

            GameObject gg = GameObject.Find("CharacterPanel/BuyUpgrade");
            HelperCreatureObj helperGG = gg.AddComponent<HelperCreatureObj>();
            helperGG.creature = TapGame.toe.player.creatures[0];

            for (int i = 1; i < TapGame.toe.player.creatures.Count; i++)
            {
                // Clone i is placed 150 units lower per step, so creature 3 gets y = -450.
                // SetParent with worldPositionStays false keeps that offset relative to the parent
                // panel.
                GameObject go = Instantiate(Resources.Load("HelperCharacterPanel"), new Vector3(0, -(i * 150)), Quaternion.identity) as GameObject;
                go.transform.SetParent(canvas.transform, false);
                // Names are zero-padded, so creature 3 becomes "CharacterPanel03". Every later
                // Find on this panel and its children depends on that exact name.
                go.name = "CharacterPanel" + i.ToString("00");
                updateCharacterPanel(go, TapGame.toe.player.creatures[i]);

                GameObject g = GameObject.Find("CharacterPanel" + i.ToString("00") + "/BuyUpgrade");
                HelperCreatureObj help = g.AddComponent<HelperCreatureObj>();
                help.creature = TapGame.toe.player.creatures[i];
            }
        }
        Interface.UpdateAssets();
    }

    /// <summary>
    /// Finds each label and image by the path go.name + "/Child", so panel names must be unique.
    /// The visibility branch runs first and the active/dead branch second. This way a dead
    /// creature's "DEAD!" name and its blank level and DPS override whatever the visibility branch
    /// wrote.
    /// </summary>
    void updateCharacterPanel(GameObject go, HelperCreature creature)
    {
        GameObject g = GameObject.Find(go.name + "/CreatureName");
        Text t = g.GetComponent<Text>();
        t.text = creature.Name;

        g = GameObject.Find(go.name + "/LEVEL");
        t = g.GetComponent<Text>();
        t.text = string.Format("Lv. {0}", creature.Level.ToString());

        g = GameObject.Find(go.name + "/DPS");
        t = g.GetComponent<Text>();
        t.text = string.Format("DPS: {0}", creature.DPS.ToString());

        g = GameObject.Find(go.name + "/CharacterImage");
        Image image = g.GetComponent<Image>();
        image.sprite = Resources.Load<Sprite>("GUI/Chibis/" + HelperCreature.ImageNameFromName(creature.Name));

        // A creature not yet visible is drawn as a black silhouette with its name hidden, and its
        // power-up icons PowerUp01 to PowerUp06 are made fully transparent.
        if (creature.isVisible == false)
        {
            image.color = Color.black;

            g = GameObject.Find(go.name + "/CreatureName");
            t = g.GetComponent<Text>();
            t.text = "Unlock to discover!";

            g = GameObject.Find(go.name + "/LEVEL");
            t = g.GetComponent<Text>();
            t.text = string.Format("");

            g = GameObject.Find(go.name + "/DPS");
            t = g.GetComponent<Text>();
            t.text = string.Format("");

            for (int i = 1; i < 7; i++)
            {
                g = GameObject.Find(go.name + "/PowerUp" + i.ToString("00"));
                image = g.GetComponent<Image>();
                image.sprite = Resources.Load<Sprite>("GUI/Chibis/" + HelperCreature.ImageNameFromName(creature.Name));
                image.color = new Color(0,0,0,0);
            }
        }
        else
        {
            image.color = Color.white;

            for (int i = 1; i < 7; i++)
            {
                g = GameObject.Find(go.name + "/PowerUp" + i.ToString("00"));
                image = g.GetComponent<Image>();
                image.sprite = Resources.Load<Sprite>("GUI/Chibis/" + HelperCreature.ImageNameFromName(creature.Name));
            }
        }

        // The buy button has three states: revive for an active dead creature, level up for an
        // active live one, and a level hint for an inactive one.
        if (creature.isActive)
        {
            if (creature.isDead)
            {
                g = GameObject.Find(go.name + "/BuyUpgrade/Price");
                t = g.GetComponent<Text>();
                t.text = string.Format("Use Shard of Eradine");

                g = GameObject.Find(go.name + "/BuyUpgrade/DPS");
                t = g.GetComponent<Text>();
                t.text = string.Format("Revive");

                g = GameObject.Find(go.name + "/BuyUpgrade/LevelUp");
                t = g.GetComponent<Text>();
                t.text = string.Format("");

                g = GameObject.Find(go.name + "/BuyUpgrade");
                image = g.GetComponent<Image>();
                image.sprite = Resources.Load<Sprite>("GUI/Interface/Fantasy");

                g = GameObject.Find(go.name + "/CharacterImage");
                image = g.GetComponent<Image>();
                // The portrait is replaced by element 58 of the sprites that LoadAll returns for
                // this sheet, so the sheet must yield at least 59 sprites.
                Sprite[] sprites = Resources.LoadAll<Sprite>("GUI/Castle objects");
                image.sprite = sprites[58];

                g = GameObject.Find(go.name + "/CreatureName");
                t = g.GetComponent<Text>();
                t.text = "DEAD!";

                g = GameObject.Find(go.name + "/LEVEL");
                t = g.GetComponent<Text>();
                t.text = string.Format("");

                g = GameObject.Find(go.name + "/DPS");
                t = g.GetComponent<Text>();
                t.text = string.Format("");

            }
            else
            {
                g = GameObject.Find(go.name + "/BuyUpgrade/Price");
                t = g.GetComponent<Text>();
                t.text = string.Format("{0}g", creature.LevelUpCost.ToString());

                g = GameObject.Find(go.name + "/BuyUpgrade/DPS");
                t = g.GetComponent<Text>();
                t.text = string.Format("+{0}", creature.LevelUpDPS.ToString());

                g = GameObject.Find(go.name + "/BuyUpgrade/LevelUp");
                t = g.GetComponent<Text>();
                t.text = string.Format("Level Up");

                g = GameObject.Find(go.name + "/BuyUpgrade");
                image = g.GetComponent<Image>();
                image.sprite = Resources.Load<Sprite>("GUI/Interface/Normal");
            }
        }
        else
        {
            // An inactive creature shows no price, only the game level whose boss unlocks it. The
            // button sprite is left as it was.
            g = GameObject.Find(go.name + "/BuyUpgrade/Price");
            t = g.GetComponent<Text>();
            t.text = string.Format("");

            g = GameObject.Find(go.name + "/BuyUpgrade/LevelUp");
            t = g.GetComponent<Text>();
            t.text = string.Format("Beat the boss");

            g = GameObject.Find(go.name + "/BuyUpgrade/DPS");
            t = g.GetComponent<Text>();
            t.text = string.Format("At Lvl {0}", creature.AtGameLevel.ToString());
        }
    }

    /// <summary>
    /// Redraws panel 0, then pairs creature i with "CharacterPanel" plus i as two digits. Panels
    /// that are missing or inactive in the hierarchy are skipped.
    /// </summary>
    public void UpdateInterface()
    {
        updateCharacterPanel(GameObject.Find("CharacterPanel"), TapGame.toe.player.creatures[0]);

        for (int i = 1; i < TapGame.toe.player.creatures.Count; i++)
        {
            GameObject ga = GameObject.Find("CharacterPanel" + i.ToString("00"));

            if (ga != null)
            {
                if (ga.activeInHierarchy)
                {
                    updateCharacterPanel(GameObject.Find("CharacterPanel" + i.ToString("00")), TapGame.toe.player.creatures[i]);
                }
            }            
        }
        Interface.UpdateAssets();
    }

    public void BackButton()
    {
        SceneManager.LoadScene("TapScreenVolcano");
    }

    public void LevelUpButton()
    {
        // The creature comes from the HelperCreatureObj on this component's own GameObject, so the
        // click must reach a CreaturesScene sitting on a button that carries that helper.
        GameObject button = this.gameObject;
        HelperCreatureObj helper = button.GetComponent<HelperCreatureObj>();
        if (helper.creature != null)
        {
            if (helper.creature.isActive)
            {
                // A dead creature can only be revived: one shard is spent and isDead is cleared,
                // with no gold charged and no level gained.
                if (helper.creature.isDead)
                {
                    if (TapGame.toe.player.assets.Shards >= 1)
                    {
                        TapGame.toe.player.assets.Shards--;
                        int index = TapGame.toe.player.creatures.IndexOf(helper.creature);
                        TapGame.toe.player.creatures[index].isDead = false;
                    }
                }
                else if (TapGame.toe.player.assets.Gold >= helper.creature.LevelUpCost)
                {
                    // A live creature levels up only when gold covers LevelUpCost. Otherwise
                    // nothing changes and the panels are just redrawn.
                    int index = TapGame.toe.player.creatures.IndexOf(helper.creature);
                    if (index != -1)
                    {

                        TapGame.toe.player.creatures[index].isActive = true;
                        TapGame.toe.player.assets.Gold = TapGame.toe.player.assets.Gold -(helper.creature.LevelUpCost);
                        TapGame.toe.player.creatures[index].Level++;
                        // DPS grows by the gain that was shown on the button before the
                        // purchase.
                        TapGame.toe.player.creatures[index].DPS += TapGame.toe.player.creatures[index].LevelUpDPS;
                        // The next cost is the old cost times the factor from GetLevelUpCost, cut
                        // down by the long cast. For example, 100 becomes 161, then 161 becomes
                        // 259 (from 259.21).
                        TapGame.toe.player.creatures[index].LevelUpCost = (long)(TapGame.toe.player.creatures[index].LevelUpCost * 
                            GetLevelUpCost(TapGame.toe.player.creatures[index].LevelUpCost, TapGame.toe.player.creatures[index].Level, TapGame.toe.player.creatures[index].Name));
                        // After being added to DPS, the gain grows the same way: 10 becomes 16
                        // (from 16.1). A gain of 1 stays 1, because 1.61 truncates back to 1.
                        TapGame.toe.player.creatures[index].LevelUpDPS = (long)(TapGame.toe.player.creatures[index].LevelUpDPS *
                            GetLevelUpDPS(TapGame.toe.player.creatures[index].LevelUpDPS, TapGame.toe.player.creatures[index].Level, TapGame.toe.player.creatures[index].Name));
                    }
                }
            }
        }
        UpdateInterface();
    }

    /// <summary>
    /// Returns a growth factor, not a new value: always 1.61, whatever the arguments. LevelUpButton
    /// multiplies LevelUpDPS by it.
    /// </summary>
    double GetLevelUpDPS(long levelUpDPS, int level, string name)
    {
        return 1.61;
    }

    /// <summary>
    /// The same constant factor of 1.61 for LevelUpCost; the arguments are unused.
    /// </summary>
    double GetLevelUpCost(long levelUpCost, int level, string name)
    {
        return 1.61;
    }

    
}
