using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RewardPosterPanel : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen gallery index survives the scene load into RewardGallery.
    /// </summary>
    public static int ActiveRewardGallery;
    public RewardPosterPanel() { }

	// Use this for initialization
	void Start ()
    {
        
        Interface.UpdateAssets();

    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// If the gallery is already unlocked this opens it; otherwise, once its level is reached, it
    /// pays hearts to unlock it and reloads the rewards scene.
    /// </summary>
    public static void UnlockButton(string CreatureName)
    {
        
        // Expects a reward whose CreatureName matches; if none does, FindIndex returns -1 and the
        // next line throws.
        int index = TapGame.toe.rewards.rewards.FindIndex(t => t.CreatureName == CreatureName);

        if (TapGame.toe.rewards.rewards[index].isUnlocked)
        {
            ActiveRewardGallery = index;
            SceneManager.LoadScene("RewardGallery");
        }
        else if (TapGame.toe.rewards.rewards[index].AvailableAtLevel <= TapGame.toe.currentLevel.levelNumber && TapGame.toe.player.assets.Hearts >= TapGame.toe.rewards.rewards[index].unlockPrice)
        {
            TapGame.toe.rewards.rewards[index].isUnlocked = true;
            TapGame.toe.player.assets.Hearts = TapGame.toe.player.assets.Hearts - TapGame.toe.rewards.rewards[index].unlockPrice;
            TapGame.toe.stats.GalleriesUnlocked++;
            TapGame.toe.SaveData();
            SceneManager.LoadScene("RewardsScene");
        }

        TapGame.toe.SaveData();
        Interface.UpdateAssets();
    }
}
