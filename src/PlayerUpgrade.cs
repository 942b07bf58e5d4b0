/*
 * Runs the player ability upgrade screen. Start loads saved data if none is held, then
 * UpdateInterface draws one panel for each ability whose numbered panel is active. Upgrade serves
 * a button whose GameObject name equals an ability's Name. It charges gold, raises that ability's
 * level and, for two named abilities, recomputes tap damage before redrawing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerUpgrade : MonoBehaviour
{
    public PlayerUpgrade() { }

	// Use this for initialization
	void Start ()
    {
        if (TapGame.toe == null)
        {
            TapGame.toe = TapsOfEradine.LoadSavedData();
        }
        
        UpdateInterface();
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void Upgrade()
    {
        // Each access looks the ability up again by this GameObject's name and takes the first
        // match. A purchase needs the ability visible, below LevelMax and priced within the
        // player's gold.
        if (TapGame.toe.player.abilities.Find(t => t.Name == this.name).isVisible &&
            TapGame.toe.player.abilities.Find(t => t.Name == this.name).Level < TapGame.toe.player.abilities.Find(t => t.Name == this.name).LevelMax &&
            TapGame.toe.player.assets.Gold >= TapGame.toe.player.abilities.Find(t => t.Name == this.name).GoldPrice)
        {
            // Gold is taken at the price read before LevelUp, so the player pays the pre-upgrade
            // price.
            TapGame.toe.player.assets.Gold = TapGame.toe.player.assets.Gold - TapGame.toe.player.abilities.Find(t => t.Name == this.name).GoldPrice;
            TapGame.toe.player.abilities.Find(t => t.Name == this.name).LevelUp();
            // Only these two abilities trigger a tap damage recalculation, which then runs over
            // the whole ability list.
            if (TapGame.toe.player.abilities.Find(t => t.Name == this.name).Name == "CosmoUpgrade" ||
                TapGame.toe.player.abilities.Find(t => t.Name == this.name).Name == "FreaUpgrade")
            {
                TapGame.toe.player.tapDamage = Ability.CalculateTapDamage(TapGame.toe.player.abilities);
            }
            // The screen is redrawn only after a successful upgrade; a refused click leaves it
            // untouched.
            UpdateInterface();
        }
    }
    public void BackButton()
    {
        SceneManager.LoadScene("TapScreenVolcano");
    }

    public void UpdateInterface()
    {
        // Ability i is drawn into the panel "PlayerUpgrade" plus i as two digits, so index 4 goes
        // into "PlayerUpgrade04". The list order must therefore match the panel numbering. Missing
        // or inactive panels are skipped.
        for (int i = 0; i < TapGame.toe.player.abilities.Count; i++)
        {
            GameObject go = GameObject.Find("PlayerUpgrade" + i.ToString("00"));

            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    updateUpgradePanel(go, TapGame.toe.player.abilities[i]);
                }
            }
        }
        Interface.UpdateAssets();
    }

    void updateUpgradePanel(GameObject go, Ability ability)
    {
        GameObject g = GameObject.Find(go.name + "/UpgradeValue");
        Text t = g.GetComponent<Text>();
        t.text = t.text = string.Format("Lv. {0}", ability.Level.ToString());

        g = GameObject.Find(go.name + "/UpgradeDescription");
        t = g.GetComponent<Text>();
        // The description is used as a format string, with the ability's DPS filling its {0}
        // placeholder.
        t.text = string.Format(ability.Description, ability.DPS.ToString());

        g = GameObject.Find(go.name + "/" + ability.Name + "/Cost");
        t = g.GetComponent<Text>();
        // The price is written first, and the locked and max-level branches below blank it again.
        // It therefore stays only while the ability can still be bought.
        t.text = Numberwang.FormatLong(ability.GoldPrice, false) + "g";

        // The button, the child named after the ability, shows one of three states: locked until a
        // game level, level max, or buyable.
        if (ability.isVisible == false)
        {

            g = GameObject.Find(go.name + "/" + ability.Name + "/Cost");
            t = g.GetComponent<Text>();
            t.text = string.Empty;

            g = GameObject.Find(go.name + "/" + ability.Name + "/Text");
            t = g.GetComponent<Text>();
            t.text = "At Lvl " + ability.AtGameLevel.ToString();

            g = GameObject.Find(go.name + "/" + ability.Name + "/Cash");
            Image i = g.GetComponent<Image>();
            i.color = new Color(1, 1, 1, 0);

            g = GameObject.Find(go.name + "/" + ability.Name);
            i = g.GetComponent<Image>();
            i.sprite = Resources.Load<Sprite>("GUI/Interface/Fantasy");
        }
        else if (ability.LevelMax == ability.Level)
        {
            g = GameObject.Find(go.name + "/" + ability.Name + "/Cash");
            Image i = g.GetComponent<Image>();
            i.color = new Color(1, 1, 1, 0);

            g = GameObject.Find(go.name + "/" + ability.Name);
            i = g.GetComponent<Image>();
            i.sprite = Resources.Load<Sprite>("GUI/Interface/Fire");

            g = GameObject.Find(go.name + "/" + ability.Name + "/Text");
            t = g.GetComponent<Text>();
            t.text = "Level Max";

            g = GameObject.Find(go.name + "/" + ability.Name + "/Cost");
            t = g.GetComponent<Text>();
            t.text = string.Empty;
        }
        else
        {
            g = GameObject.Find(go.name + "/" + ability.Name + "/Cash");
            Image i = g.GetComponent<Image>();
            i.color = new Color(1, 1, 1, 1);

            g = GameObject.Find(go.name + "/" + ability.Name);
            i = g.GetComponent<Image>();
            i.sprite = Resources.Load<Sprite>("GUI/Interface/Normal");


            g = GameObject.Find(go.name + "/" + ability.Name + "/Text");
            t = g.GetComponent<Text>();
            t.text = "Level Up";
        }
    }


}
