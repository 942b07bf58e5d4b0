/*
 * Shows one page of reward posters, nine to a page in a three-by-three grid under CharacterArea.
 * Start loads saved data into TapGame.toe if none is held, then builds the grid. A page change
 * destroys the current panels by their generated names and rebuilds for the new page. Each panel
 * shows one of three states: unlocked, unlockable at the current level, or still wanted.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardScene : MonoBehaviour
{
	public int ActivePage = 1;

    // Use this for initialization
    void Start()
    {
	    if (TapGame.toe == null)
	    {
		    TapGame.toe = TapsOfEradine.LoadSavedData();
	    }

	    UpdateInterface();
    }
    
    // Update is called once per frame
    void Update()
    {
        
    }



	public void PaginationClicked(int PageNumber)
	{
		
		// Clicking the page already shown does nothing, so its panels are never built twice.
		if (PageNumber != ActivePage)
		{
			for(int i=0; i<9; i++) {
				// The name must be built before ActivePage changes, so that it matches the names
				// given when these panels were made.
				GameObject InternalPanel = GameObject.Find("RewardPanel" + i.ToString("00") + ((9 * (ActivePage - 1)).ToString("00")));
				Destroy(InternalPanel);
			}
			
			// Set the new page only after the old panels are gone, because UpdateInterface uses
			// ActivePage for both names and reward indices.
			ActivePage = PageNumber;
			UpdateInterface();
		}
		
	}
	

	
	public void UpdateInterface()
	{
		GameObject CharacterArea = GameObject.Find("CharacterArea");
		
		for(int CharacterNumber=0; CharacterNumber<9; CharacterNumber++)
		{

			// Column is CharacterNumber % 3 and row is CharacterNumber / 3; for CharacterNumber 4,
			// X = -286 + 290 = 4 and Y = 450 - 430 = 20.
			int InsertedX = -286 + ((CharacterNumber % 3) * (290));
			int InsertedY = 450 - ((CharacterNumber / 3) * (430));
			
			GameObject InternalPanel = Instantiate(Resources.Load("RewardPosterPanel"), new Vector3(InsertedX, InsertedY), Quaternion.identity) as GameObject;
			InternalPanel.transform.SetParent(CharacterArea.transform,false);
			// The suffix is the page's first reward index; on page 2, panel 4 becomes
			// "RewardPanel0409".
			InternalPanel.name = "RewardPanel" + CharacterNumber.ToString("00") + ((9 * (ActivePage - 1)).ToString("00"));
			
			// An index past the end of the rewards list, or a missing child object, throws here;
			// the half-built panel is then destroyed and logged.
			try
			{
				updateRewardPanel(InternalPanel, TapGame.toe.rewards.rewards[CharacterNumber + (9 * (ActivePage - 1))]);
			}
			catch (System.Exception)
			{
				Destroy(InternalPanel);
				Debug.Log(string.Format("<color=red>Bad data for {0}</color>", CharacterNumber));
			}
		}
		
		
		Interface.UpdateAssets();
	}
	
	
	
	
	
	private void updateRewardPanel(GameObject go, Reward reward)
	{

		GameObject obj = GameObject.Find(go.name + "/Character");
		Image img = obj.GetComponent<Image>();
		img.sprite = Resources.Load<Sprite>("GUI/Chibis/" + HelperCreature.ImageNameFromName(reward.CreatureName));

		obj = GameObject.Find(go.name + "/UnlockButton");

		Button btn = obj.GetComponent<Button>();

		// The listener captures this panel's reward, and panels are rebuilt on each page change.
		btn.onClick.AddListener(delegate() { 
			RewardPosterPanel.UnlockButton(reward.CreatureName);
		});

		if (reward.isUnlocked)
		{ 
			obj = GameObject.Find(go.name + "/WantedText");
			Text txt = obj.GetComponent<Text>();
			txt.text = string.Empty;

			obj = GameObject.Find(go.name + "/WantedLevel");
			txt = obj.GetComponent<Text>();
			txt.text = string.Empty;

			// img still refers to the Character image here, so the chibi is shown in full colour.
			img.color = Color.white;

			obj = GameObject.Find(go.name + "/ShardAmount");
			txt = obj.GetComponent<Text>();
			txt.text = string.Empty;

			obj = GameObject.Find(go.name + "/ShardIcon");
			img = obj.GetComponent<Image>();
			img.color = new Color(1,1,1,0);
			
			obj = GameObject.Find(go.name + "/UnlockButton");
			txt = obj.GetComponentInChildren<Text>();
			txt.text = "View";
			
		} else if(reward.AvailableAtLevel <= TapGame.toe.currentLevel.levelNumber)
		{
			// The reward is reachable at the current level but not yet unlocked, so its shard
			// price is shown.
			obj = GameObject.Find(go.name + "/WantedText");
			Text txt = obj.GetComponent<Text>();
			txt.text = string.Empty;

			obj = GameObject.Find(go.name + "/WantedLevel");
			txt = obj.GetComponent<Text>();
			txt.text = string.Empty;
			
			img.color = Color.white;
			
			obj = GameObject.Find(go.name + "/ShardAmount");
			txt = obj.GetComponent<Text>();
			txt.text = string.Format("x{0}", reward.unlockPrice);

			obj = GameObject.Find(go.name + "/ShardIcon");
			img = obj.GetComponent<Image>();
			img.color = new Color(1,1,1,1);
			
			obj = GameObject.Find(go.name + "/UnlockButton");
			txt = obj.GetComponentInChildren<Text>();
			txt.text = "Unlock";
		} else
		{ 
			
			obj = GameObject.Find(go.name + "/WantedText");
			Text txt = obj.GetComponent<Text>();
			txt.text = string.Format("WANTED");

			obj = GameObject.Find(go.name + "/WantedLevel");
			txt = obj.GetComponent<Text>();
			txt.text = string.Format("AT LVL {0}", reward.AvailableAtLevel);

			// A locked reward is shown as a black silhouette.
			img.color = Color.black;

			obj = GameObject.Find(go.name + "/ShardAmount");
			txt = obj.GetComponent<Text>();
			txt.text = string.Empty;

			obj = GameObject.Find(go.name + "/ShardIcon");
			img = obj.GetComponent<Image>();
			img.color = new Color(1,1,1,0);
			
			obj = GameObject.Find(go.name + "/UnlockButton");
			img = obj.GetComponent<Image>();
			img.color = new Color(1,1,1,0);
			txt = obj.GetComponentInChildren<Text>();
			txt.text = string.Empty;
		}
	}





}
