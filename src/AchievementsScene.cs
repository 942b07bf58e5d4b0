/*
 * Builds and refreshes the achievements screen. Start calls CreateInterface, which spawns one
 * AchievementPanel prefab per achievement under ScrollArea, naming the panels Achievement000,
 * Achievement001 and so on. updateAchievement fills a panel by finding its children through those
 * names. GetReward pays out one complete tier, then redraws through updateAchievement and
 * UpdateInterface. All state lives in TapGame.toe.achievements and the player's assets, and panels
 * must exist before any update, since every lookup goes through GameObject.Find.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AchievementsScene : MonoBehaviour
{
	#region CreateInterface
	// Use this for initialization
	void Start()
	{
		CreateInterface();
	}

	// Update is called once per frame
	void Update()
	{
	}
	
	public void UpdateInterface() {
		Interface.UpdateAssets ();
		
		// An achievement whose tiers are all collected is skipped and keeps its last drawn text;
		// an empty statii also counts as all collected, which keeps updateAchievement from reading
		// statii[-1].
		for (int i = 0; i < TapGame.toe.achievements.acheivementList.Count; i++) {
			toeAchievement achieveA = TapGame.toe.achievements.acheivementList [i];
			
			if(achieveA.statii.TrueForAll (t=>{
					bool check = true;
					return t.isCollected ==  check;
				}))
				continue;
			
			updateAchievement (achieveA, i);
		}
	}
	
	public void CreateInterface ()
	{
		// Vertical position of the next panel: -75, -225, -375 and so on, 150 units apart.
		int offset = -75;
		
		GameObject testPanel = GameObject.Find ("ScrollArea");
		
		for (int i = 0; i < TapGame.toe.achievements.acheivementList.Count; i++) {

			toeAchievement achieveA = TapGame.toe.achievements.acheivementList [i];
			
			GameObject achievementPanel = (GameObject)Instantiate (Resources.Load ("AchievementPanel"), new Vector3 (-2, offset), Quaternion.identity) as GameObject;
			// With worldPositionStays false, the (-2, offset) spawn position is kept as the
			// panel's local position inside ScrollArea.
			achievementPanel.transform.SetParent (testPanel.transform, false);
			
			
			// Three-digit index, e.g. i = 7 gives Achievement007; updateAchievement builds its
			// Find paths with the same format.
			achievementPanel.name = "Achievement" + i.ToString ("000");
			
			// Done before the skip below, so a fully collected achievement still takes its slot,
			// with an unfilled panel.
			offset -= 150;


			
			if(achieveA.statii.TrueForAll (t=>{
					bool check = true;
					return t.isCollected ==  check;
				}))
				continue;
			
			updateAchievement (achieveA, i);
		}
	}
	
	/// <summary>
	/// Writes one achievement's state into panel number i.
	/// </summary>
	private void updateAchievement (toeAchievement toeA, int i)
	{
		// The current goal is the first tier not yet complete, or the last tier once all are.
		// Title and progress text both show its unlockAmount.
		AcheivementStatus status = toeA.statii.Find ( t=> {
			return !t.isComplete;
		}) ?? toeA.statii [toeA.statii.Count - 1];
		
		
		GameObject playerText = GameObject.Find (string.Format("Achievement{0}/AchievementTitle", i.ToString ("000")));
		Text gtx = playerText.GetComponent<Text> ();
		gtx.text = string.Format(toeA.Name, Numberwang.FormatLong(status.unlockAmount));
		
		playerText = GameObject.Find (string.Format("Achievement{0}/AchievementDescription", i.ToString ("000")));
		gtx = playerText.GetComponent<Text> ();
		gtx.text = toeA.Description;
		
		playerText = GameObject.Find (string.Format("Achievement{0}/Progress", i.ToString ("000")));
		gtx = playerText.GetComponent<Text> ();
		gtx.text = string.Format("{0} of {1}",Numberwang.FormatLong(toeA.Progress),Numberwang.FormatLong(status.unlockAmount));
		
		GameObject theImage = GameObject.Find (string.Format ("Achievement{0}/Image", i.ToString ("000")));
		Image fetchedImage = theImage.GetComponent<Image> ();
		fetchedImage.sprite = Resources.Load<Sprite> (toeA.ImageName);
		fetchedImage.color = Color.white;
		
		
		// The next payout is the first uncollected tier, or the last tier once all are collected.
		// Its rewardAmount is shown as the cost even when the button reads "Reward".
		AcheivementStatus status2 = toeA.statii.Find ( t=> {
			return !t.isCollected;
		}) ?? toeA.statii [toeA.statii.Count - 1];
		
		List<AcheivementStatus> uncollected = toeA.statii.FindAll (t => {
			return !t.isCollected && t.isComplete;
		});
		
		if (uncollected.Count > 0) {
			
			playerText = GameObject.Find (string.Format ("Achievement{0}/GetReward/Text", i.ToString ("000")));
			gtx = playerText.GetComponent<Text> ();
			gtx.text = "Collect";
			
			theImage = GameObject.Find (string.Format ("Achievement{0}/GetReward", i.ToString ("000")));
			fetchedImage = theImage.GetComponent<Image> ();
			fetchedImage.sprite = Resources.Load<Sprite> ("GUI/Interface/Fantasy");
			fetchedImage.color = Color.white;
			
		} else {
			
			playerText = GameObject.Find (string.Format ("Achievement{0}/GetReward/Text", i.ToString ("000")));
			gtx = playerText.GetComponent<Text> ();
			gtx.text = "Reward";
			
			theImage = GameObject.Find (string.Format ("Achievement{0}/GetReward", i.ToString ("000")));
			fetchedImage = theImage.GetComponent<Image> ();
			fetchedImage.sprite = Resources.Load<Sprite> ("GUI/Interface/Dark");
			fetchedImage.color = Color.white;
			
		}
		
		playerText = GameObject.Find (string.Format ("Achievement{0}/GetReward/Cost", i.ToString ("000")));
		gtx = playerText.GetComponent<Text> ();
		gtx.text = Numberwang.FormatLong (status2.rewardAmount);
		
		for (int j = 0; j < toeA.statii.Count; j++) {
			
			theImage = GameObject.Find (string.Format ("Achievement{0}/Stage{1}", i.ToString ("000"), j + 1));
			fetchedImage = theImage.GetComponent<Image> ();
			
			// Tier j lights Stage{j+1}: complete tiers are opaque, the others at 40% alpha.
			fetchedImage.color = toeA.statii [j].isComplete ? Color.white : new Color (1, 1, 1, 0.4f);
		}
		
		playerText = GameObject.Find (string.Format ("Achievement{0}/GetReward", i.ToString ("000")));
		Button fetchedButton = playerText.GetComponent<Button> ();
		// Drops the previous listener first, so repeated redraws leave a single handler and a
		// click calls GetReward once.
		fetchedButton.onClick.RemoveAllListeners ();
		fetchedButton.onClick.AddListener (() => {
			// i is this call's parameter, so each panel's closure keeps its own achievement index.
			GetReward (i);
		});
		
		
	}

	public void GetReward (int achievementId)
	{
		
		toeAchievement achieveA = TapGame.toe.achievements.acheivementList [achievementId];
		
		List<AcheivementStatus> uncollected = achieveA.statii.FindAll (t => {
			return !t.isCollected && t.isComplete;
		});
		
		if (uncollected.Count > 0) {
			
			
			// Collects only the earliest uncollected tier per click; e.g. with TAPS tiers 1 and 2
			// complete, the first click pays 5 hearts and the second pays 10.
			int index = TapGame.toe.achievements.acheivementList [achievementId].statii.FindIndex (t => {
				return !t.isCollected;
			});
			
			TapGame.toe.achievements.acheivementList [achievementId].statii [index].isCollected = true;
			
			// Only HEARTS rewards add to the player's assets; a tier of another type is marked
			// collected with no payout.
			if (TapGame.toe.achievements.acheivementList [achievementId].statii [index].rewardType == RewardType.HEARTS) {
				TapGame.toe.player.assets.Hearts += TapGame.toe.achievements.acheivementList [achievementId].statii [index].rewardAmount;
			}
		}
		
		// Redraws this panel, which UpdateInterface skips once its last tier is collected, then
		// refreshes every other panel.
		updateAchievement (achieveA, achievementId);
		UpdateInterface ();
	}
	#endregion

}
