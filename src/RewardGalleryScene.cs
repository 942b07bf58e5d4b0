/*
 * Shows one gallery of reward artwork, chosen by RewardPosterPanel.ActiveRewardGallery, one item
 * at a time. Start loads saved data if needed and shows item 0. Page buttons call
 * PaginationOneClicked with an item index. LoadGallery draws that item either as artwork or as a
 * lock with its unlock price or prerequisite. unlockButton spends hearts on the item in
 * activeButton, saves, and redraws it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RewardGalleryScene : MonoBehaviour
{
    /// <summary>
    /// Index of the item now shown, and the one unlockButton buys. It is updated only after
    /// LoadGallery has drawn that item.
    /// </summary>
    public int activeButton;

    /// <summary>
    /// Kept because LoadGallery hides the unlock button and GameObject.Find does not return
    /// inactive objects. This reference is the only way to show the button again when a locked item
    /// is drawn.
    /// </summary>
    public GameObject _unlockButton;

    public RewardGalleryScene() { }

	// Use this for initialization
	void Start ()
    {
        if (TapGame.toe == null)
        {
            TapGame.toe = TapsOfEradine.LoadSavedData();
        }

        PaginationOneClicked(0);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}


    public void PaginationOneClicked(int ButtonNumber)
    {
        Reward reward = TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery];

        // Clicking a page number past the end of the gallery throws, and the empty catch turns
        // that click into nothing, so the page shown stays the active one.
        try
        {
            LoadGallery(reward.gallery[ButtonNumber]);
            activeButton = ButtonNumber;
            Interface.UpdateAssets();
        }
        catch { }
    }

    public void unlockButton()
    {
        GalleryReward reward = TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery].gallery[activeButton];

        // requiresLevelUnlock is -1 when there is no prerequisite. Otherwise it is the index of an
        // item in the same gallery that must be unlocked first.
        if (reward.requiresLevelUnlock == -1 || TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery].gallery[reward.requiresLevelUnlock].isUnlocked)
        {
            if (TapGame.toe.player.assets.Hearts >= reward.unlockPrice)
            {
                // The purchase is saved right away, then the item is redrawn so its artwork
                // replaces the lock.
                TapGame.toe.player.assets.Hearts -= reward.unlockPrice;
                TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery].gallery[activeButton].isUnlocked = true;
                TapGame.toe.stats.ArtworkUnlocked++;
                TapGame.toe.SaveData();
                LoadGallery(TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery].gallery[activeButton]);
            }
        }
        Interface.UpdateAssets();
    }

    void LoadGallery(GalleryReward galleryReward)
    {
        if (galleryReward.isUnlocked)
        {
            // NSFW artwork is shown only in the NSFW edition. Otherwise a placeholder image takes
            // its place at the same 690 by 940 size.
            if ((galleryReward.NSFW && TapGame.toe.isNSFWEdition) || !galleryReward.NSFW)
            {
                GameObject g = GameObject.Find("RewardImage");
                Image i = g.GetComponent<Image>();
                i.sprite = Resources.Load<Sprite>(galleryReward.GalleryImageName);

                i.rectTransform.sizeDelta = new Vector2(690, 940);
            }
            else
            {
                GameObject g = GameObject.Find("RewardImage");
                Image i = g.GetComponent<Image>();
                i.sprite = Resources.Load<Sprite>("GUI/Rewards/NSFWReward");

                i.rectTransform.sizeDelta = new Vector2(690, 940);
            }
            
            GameObject go = GameObject.Find("RewardTitle");            
            Text t = go.GetComponent<Text>();
            t.text = galleryReward.GalleryImageTitle;

            go = GameObject.Find("RewardDescription");
            t = go.GetComponent<Text>();
            t.text = galleryReward.GalleryDescription;

            go = GameObject.Find("UnlockButton");
            _unlockButton = go;
            go.SetActive(false);
        }
        else
        {
            GameObject g = GameObject.Find("RewardImage");
            Image i = g.GetComponent<Image>();
            i.sprite = Resources.Load<Sprite>("GUI/Interface/Lock");
            i.rectTransform.sizeDelta = new Vector2(400, 400);

            GameObject go = GameObject.Find("RewardTitle");
            Text t = go.GetComponent<Text>();
            t.text = "Locked!";

            go = GameObject.Find("RewardDescription");
            t = go.GetComponent<Text>();
            t.text = string.Empty;

            // Stays null until an unlocked item has been shown, so until then the button keeps
            // whatever active state the scene gave it.
            if (_unlockButton != null)
            {
                _unlockButton.SetActive(true);
            }

            if (galleryReward.requiresLevelUnlock == -1 || TapGame.toe.rewards.rewards[RewardPosterPanel.ActiveRewardGallery].gallery[galleryReward.requiresLevelUnlock].isUnlocked)
            {
                g = GameObject.Find("UnlockHeart");
                i = g.GetComponent<Image>();
                i.color = new Color(1, 1, 1, 1);

                go = GameObject.Find("UnlockText");
                t = go.GetComponent<Text>();
                t.text = "Unlock";

                go = GameObject.Find("UnlockAmount");
                t = go.GetComponent<Text>();
                t.text = string.Format("x{0}", galleryReward.unlockPrice);
            }
            else
            {
                g = GameObject.Find("UnlockHeart");
                i = g.GetComponent<Image>();
                i.color = new Color(1, 1, 1, 0);

                go = GameObject.Find("UnlockText");
                t = go.GetComponent<Text>();
                // The prerequisite is shown as a one-based number, so requiresLevelUnlock 2 reads
                // "Requires 3".
                t.text = "Requires " + (galleryReward.requiresLevelUnlock + 1).ToString();

                go = GameObject.Find("UnlockAmount");
                t = go.GetComponent<Text>();
                t.text = string.Empty;
            }

            

            
        }
    }
}
