/*
 * Builds and updates the game's achievement data: a list of achievements, each holding a running
 * Progress count and an ordered list of AcheivementStatus tiers with a goal and a reward.
 * Instantiate creates the starting set of ten achievements with five tiers each, all at zero
 * progress and with no tier complete or collected. The Increase methods are called as events
 * happen, and each finds its achievement by UnlockType and adds to its Progress. The achievements
 * scene reads the list by index, shows the first incomplete tier as the current goal, and marks
 * tiers collected when rewards are claimed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One tier of an achievement: a goal of unlockAmount paying rewardAmount of rewardType. The
/// scene's GetReward pays out only while some tier is complete and not yet collected, and then
/// marks one tier collected.
/// </summary>
[System.Serializable]
public class AcheivementStatus
{
	/// <summary>
	/// While false, the scene draws this tier's stage image at 40% opacity, and the first tier with
	/// this false becomes the current goal shown in the title.
	/// </summary>
	public bool isComplete { set;get; }
	/// <summary>
	/// Marks a reward already paid out; GetReward sets it on the earliest uncollected tier, and an
	/// achievement whose tiers are all collected is skipped by the scene's CreateInterface and
	/// UpdateInterface loops.
	/// </summary>
	public bool isCollected { set;get; }
	/// <summary>
	/// Goal for this tier in the same units as Progress; the scene prints it into the achievement's
	/// name and into its "Progress of unlockAmount" line.
	/// </summary>
	public long unlockAmount { set;get; }
	/// <summary>
	/// Amount paid when the tier is collected; with rewardType HEARTS it is added to the player's
	/// Hearts.
	/// </summary>
	public long rewardAmount { set;get; }
	/// <summary>
	/// GetReward pays out only HEARTS, and every tier created in Instantiate uses it.
	/// </summary>
	public RewardType rewardType { set;get; }
}

/// <summary>
/// Holds every achievement and the methods that advance their progress counters.
/// </summary>
[System.Serializable]
public class Achievements
{
	/// <summary>
	/// Order matters: index i becomes panel Achievement{i:000} in the scene and the argument to
	/// GetReward, while the Increase methods match only on unlockIdentifier.
	/// </summary>
	public List<toeAchievement> acheivementList { set;get; }
	/// <summary>
	/// Leaves acheivementList null; Instantiate is what fills it, and every Increase method would
	/// throw on a null list.
	/// </summary>
	public Achievements()
	{
	}
	
	/// <summary>
	/// Factory for a fresh achievement set. It creates one list and appends ten achievements in a
	/// fixed order: taps, monster kills, boss kills, gold, shards, hearts, boss fails, critical
	/// hits, galleries and artwork. Each gets five AcheivementStatus tiers in ascending
	/// unlockAmount order. Ascending order matters because the scene treats the first incomplete
	/// tier as the current goal and collects the earliest uncollected tier first.
	/// </summary>
	public static Achievements Instantiate()
	{
		Achievements toe = new Achievements();
		// The list is created once; list, toe2 and list2 to list10 below are all references to
		// this same object, so every Add lands in toe.acheivementList.
		toe.acheivementList = new List<toeAchievement>();
		List<toeAchievement> list = toe.acheivementList;
		List<toeAchievement> toe2 = list;
		// item is reassigned to a new toeAchievement for each achievement, so entries already
		// added keep their own values.
		toeAchievement item = new toeAchievement();
		// {0} is a string.Format placeholder; the scene fills it with the current tier's
		// unlockAmount, so at the start this title uses 100.
		item.Name = "Tap {0} times";
		item.Description = "My name is Yap. And Im here to tap.";
		// Resource path loaded with Resources.Load<Sprite> for the panel image.
		item.ImageName = "GUI/Sword Static";
		// Progress starts at zero for every achievement; in this class only the Increase methods
		// below change it.
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.TAPS;
		// Five tiers per achievement; the scene looks up one image named Stage{j+1} per tier, so
		// here Stage1 through Stage5.
		List<AcheivementStatus> item2 = new List<AcheivementStatus>();
		AcheivementStatus item3 = new AcheivementStatus();
		item3.isCollected = false;
		item3.isComplete = false;
		item3.rewardType = RewardType.HEARTS;
		// TAPS goals rise tenfold per tier from 100 up to 50000, then jump to 500000 at tier five.
		item3.unlockAmount = 100L;
		item3.rewardAmount = 5L;
		item2.Add(item3);
		AcheivementStatus item4 = new AcheivementStatus();
		item4.isCollected = false;
		item4.isComplete = false;
		item4.rewardType = RewardType.HEARTS;
		item4.unlockAmount = 1000L;
		item4.rewardAmount = 10L;
		item2.Add(item4);
		AcheivementStatus item5 = new AcheivementStatus();
		item5.isCollected = false;
		item5.isComplete = false;
		item5.rewardType = RewardType.HEARTS;
		item5.unlockAmount = 10000L;
		item5.rewardAmount = 20L;
		item2.Add(item5);
		AcheivementStatus item6 = new AcheivementStatus();
		item6.isCollected = false;
		item6.isComplete = false;
		item6.rewardType = RewardType.HEARTS;
		item6.unlockAmount = 50000L;
		item6.rewardAmount = 50L;
		item2.Add(item6);
		AcheivementStatus item7 = new AcheivementStatus();
		item7.isCollected = false;
		item7.isComplete = false;
		item7.rewardType = RewardType.HEARTS;
		item7.unlockAmount = 500000L;
		item7.rewardAmount = 100L;
		item2.Add(item7);
		// The tier list is attached before the achievement is appended; the scene falls back to
		// statii[Count - 1], so each achievement needs at least one tier.
		item.statii = item2;
		toe2.Add(item);
		List<toeAchievement> list2 = list;
		item = new toeAchievement();
		item.Name = "Kill {0} Monsters";
		item.Description = "Killing monsters is fun so get tapping!";
		item.ImageName = "GUI/Minions/EarthMinion001";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.MONSTER_KILLS;
		List<AcheivementStatus> item8 = new List<AcheivementStatus>();
		AcheivementStatus item9 = new AcheivementStatus();
		item9.isCollected = false;
		item9.isComplete = false;
		item9.rewardType = RewardType.HEARTS;
		item9.unlockAmount = 100L;
		item9.rewardAmount = 5L;
		item8.Add(item9);
		AcheivementStatus item10 = new AcheivementStatus();
		item10.isCollected = false;
		item10.isComplete = false;
		item10.rewardType = RewardType.HEARTS;
		item10.unlockAmount = 1000L;
		item10.rewardAmount = 10L;
		item8.Add(item10);
		AcheivementStatus item11 = new AcheivementStatus();
		item11.isCollected = false;
		item11.isComplete = false;
		item11.rewardType = RewardType.HEARTS;
		item11.unlockAmount = 10000L;
		item11.rewardAmount = 20L;
		item8.Add(item11);
		AcheivementStatus item12 = new AcheivementStatus();
		item12.isCollected = false;
		item12.isComplete = false;
		item12.rewardType = RewardType.HEARTS;
		item12.unlockAmount = 100000L;
		item12.rewardAmount = 50L;
		item8.Add(item12);
		AcheivementStatus item13 = new AcheivementStatus();
		item13.isCollected = false;
		item13.isComplete = false;
		item13.rewardType = RewardType.HEARTS;
		item13.unlockAmount = 1000000L;
		item13.rewardAmount = 100L;
		item8.Add(item13);
		item.statii = item8;
		list2.Add(item);
		List<toeAchievement> list3 = list;
		item = new toeAchievement();
		item.Name = "Kill {0} Bosses";
		item.Description = "Killing bosses is even more awesome!";
		item.ImageName = "GUI/Chibis/Monster";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.BOSS_KILLS;
		List<AcheivementStatus> item14 = new List<AcheivementStatus>();
		AcheivementStatus item15 = new AcheivementStatus();
		item15.isCollected = false;
		item15.isComplete = false;
		item15.rewardType = RewardType.HEARTS;
		item15.unlockAmount = 100L;
		item15.rewardAmount = 5L;
		item14.Add(item15);
		AcheivementStatus item16 = new AcheivementStatus();
		item16.isCollected = false;
		item16.isComplete = false;
		item16.rewardType = RewardType.HEARTS;
		item16.unlockAmount = 1000L;
		item16.rewardAmount = 10L;
		item14.Add(item16);
		AcheivementStatus item17 = new AcheivementStatus();
		item17.isCollected = false;
		item17.isComplete = false;
		item17.rewardType = RewardType.HEARTS;
		item17.unlockAmount = 10000L;
		item17.rewardAmount = 20L;
		item14.Add(item17);
		AcheivementStatus item18 = new AcheivementStatus();
		item18.isCollected = false;
		item18.isComplete = false;
		item18.rewardType = RewardType.HEARTS;
		item18.unlockAmount = 100000L;
		item18.rewardAmount = 50L;
		item14.Add(item18);
		AcheivementStatus item19 = new AcheivementStatus();
		item19.isCollected = false;
		item19.isComplete = false;
		item19.rewardType = RewardType.HEARTS;
		item19.unlockAmount = 1000000L;
		item19.rewardAmount = 100L;
		item14.Add(item19);
		item.statii = item14;
		list3.Add(item);
		List<toeAchievement> list4 = list;
		item = new toeAchievement();
		item.Name = "Collect {0} Gold";
		item.Description = "It's not just Mr T that likes gold, you know..";
		item.ImageName = "GUI/GoldPile";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.GOLD;
		List<AcheivementStatus> item20 = new List<AcheivementStatus>();
		AcheivementStatus item21 = new AcheivementStatus();
		item21.isCollected = false;
		item21.isComplete = false;
		item21.rewardType = RewardType.HEARTS;
		item21.unlockAmount = 1000L;
		item21.rewardAmount = 5L;
		item20.Add(item21);
		AcheivementStatus item22 = new AcheivementStatus();
		item22.isCollected = false;
		item22.isComplete = false;
		item22.rewardType = RewardType.HEARTS;
		item22.unlockAmount = 100000L;
		item22.rewardAmount = 10L;
		item20.Add(item22);
		AcheivementStatus item23 = new AcheivementStatus();
		item23.isCollected = false;
		item23.isComplete = false;
		item23.rewardType = RewardType.HEARTS;
		item23.unlockAmount = 10000000L;
		item23.rewardAmount = 20L;
		item20.Add(item23);
		AcheivementStatus item24 = new AcheivementStatus();
		item24.isCollected = false;
		item24.isComplete = false;
		item24.rewardType = RewardType.HEARTS;
		item24.unlockAmount = 1000000000L;
		item24.rewardAmount = 50L;
		item20.Add(item24);
		AcheivementStatus item25 = new AcheivementStatus();
		item25.isCollected = false;
		item25.isComplete = false;
		item25.rewardType = RewardType.HEARTS;
		// 10000000000000 is above int.MaxValue (2147483647), so amounts are long and the literal
		// carries the L suffix.
		item25.unlockAmount = 10000000000000L;
		item25.rewardAmount = 100L;
		item20.Add(item25);
		item.statii = item20;
		list4.Add(item);
		List<toeAchievement> list5 = list;
		item = new toeAchievement();
		item.Name = "Collect {0} Shards";
		item.Description = "Malami isn't the only Shards Master out there!";
		item.ImageName = "GUI/Bolt strike Stone0016";
		item.Progress = 0L;
		// SHARDS goals stay small, from 10 to 5000, and IncreaseInShards adds the collected amount
		// on each call.
		item.unlockIdentifier = UnlockType.SHARDS;
		List<AcheivementStatus> item26 = new List<AcheivementStatus>();
		AcheivementStatus item27 = new AcheivementStatus();
		item27.isCollected = false;
		item27.isComplete = false;
		item27.rewardType = RewardType.HEARTS;
		item27.unlockAmount = 10L;
		item27.rewardAmount = 5L;
		item26.Add(item27);
		AcheivementStatus item28 = new AcheivementStatus();
		item28.isCollected = false;
		item28.isComplete = false;
		item28.rewardType = RewardType.HEARTS;
		item28.unlockAmount = 100L;
		item28.rewardAmount = 10L;
		item26.Add(item28);
		AcheivementStatus item29 = new AcheivementStatus();
		item29.isCollected = false;
		item29.isComplete = false;
		item29.rewardType = RewardType.HEARTS;
		item29.unlockAmount = 1000L;
		item29.rewardAmount = 20L;
		item26.Add(item29);
		AcheivementStatus item30 = new AcheivementStatus();
		item30.isCollected = false;
		item30.isComplete = false;
		item30.rewardType = RewardType.HEARTS;
		item30.unlockAmount = 2000L;
		item30.rewardAmount = 50L;
		item26.Add(item30);
		AcheivementStatus item31 = new AcheivementStatus();
		item31.isCollected = false;
		item31.isComplete = false;
		item31.rewardType = RewardType.HEARTS;
		item31.unlockAmount = 5000L;
		item31.rewardAmount = 100L;
		item26.Add(item31);
		item.statii = item26;
		list5.Add(item);
		List<toeAchievement> list6 = list;
		item = new toeAchievement();
		item.Name = "Collect {0} Hearts";
		item.Description = "You're in this thing for the pictures. I hear ya!";
		item.ImageName = "GUI/Interface/Heart";
		item.Progress = 0L;
		// This achievement also rewards hearts; the scene's GetReward adds to the player's Hearts
		// directly and does not call IncreaseInHearts.
		item.unlockIdentifier = UnlockType.HEARTS;
		List<AcheivementStatus> item32 = new List<AcheivementStatus>();
		AcheivementStatus item33 = new AcheivementStatus();
		item33.isCollected = false;
		item33.isComplete = false;
		item33.rewardType = RewardType.HEARTS;
		item33.unlockAmount = 50L;
		item33.rewardAmount = 5L;
		item32.Add(item33);
		AcheivementStatus item34 = new AcheivementStatus();
		item34.isCollected = false;
		item34.isComplete = false;
		item34.rewardType = RewardType.HEARTS;
		item34.unlockAmount = 100L;
		item34.rewardAmount = 10L;
		item32.Add(item34);
		AcheivementStatus item35 = new AcheivementStatus();
		item35.isCollected = false;
		item35.isComplete = false;
		item35.rewardType = RewardType.HEARTS;
		item35.unlockAmount = 250L;
		item35.rewardAmount = 20L;
		item32.Add(item35);
		AcheivementStatus item36 = new AcheivementStatus();
		item36.isCollected = false;
		item36.isComplete = false;
		item36.rewardType = RewardType.HEARTS;
		item36.unlockAmount = 500L;
		item36.rewardAmount = 50L;
		item32.Add(item36);
		AcheivementStatus item37 = new AcheivementStatus();
		item37.isCollected = false;
		item37.isComplete = false;
		item37.rewardType = RewardType.HEARTS;
		item37.unlockAmount = 1000L;
		item37.rewardAmount = 100L;
		item32.Add(item37);
		item.statii = item32;
		list6.Add(item);
		List<toeAchievement> list7 = list;
		item = new toeAchievement();
		item.Name = "Have {0} Boss Fails";
		item.Description = "Failure is not an option. Ok, it is. Have some hearts!";
		item.ImageName = "GUI/skull_and_bones";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.BOSS_FAIL;
		List<AcheivementStatus> item38 = new List<AcheivementStatus>();
		AcheivementStatus item39 = new AcheivementStatus();
		item39.isCollected = false;
		item39.isComplete = false;
		item39.rewardType = RewardType.HEARTS;
		// Boss-fail tiers pay a reward equal to their goal, e.g. 25 fails pays 25 hearts.
		item39.unlockAmount = 5L;
		item39.rewardAmount = 5L;
		item38.Add(item39);
		AcheivementStatus item40 = new AcheivementStatus();
		item40.isCollected = false;
		item40.isComplete = false;
		item40.rewardType = RewardType.HEARTS;
		item40.unlockAmount = 10L;
		item40.rewardAmount = 10L;
		item38.Add(item40);
		AcheivementStatus item41 = new AcheivementStatus();
		item41.isCollected = false;
		item41.isComplete = false;
		item41.rewardType = RewardType.HEARTS;
		item41.unlockAmount = 25L;
		item41.rewardAmount = 25L;
		item38.Add(item41);
		AcheivementStatus item42 = new AcheivementStatus();
		item42.isCollected = false;
		item42.isComplete = false;
		item42.rewardType = RewardType.HEARTS;
		item42.unlockAmount = 50L;
		item42.rewardAmount = 50L;
		item38.Add(item42);
		AcheivementStatus item43 = new AcheivementStatus();
		item43.isCollected = false;
		item43.isComplete = false;
		item43.rewardType = RewardType.HEARTS;
		item43.unlockAmount = 100L;
		item43.rewardAmount = 100L;
		item38.Add(item43);
		item.statii = item38;
		list7.Add(item);
		List<toeAchievement> list8 = list;
		item = new toeAchievement();
		item.Name = "Have {0} Critical Hits";
		item.Description = "Shot through the heart and youre to blame.";
		item.ImageName = "GUI/CrossedSword";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.CRITICAL_HIT;
		List<AcheivementStatus> item44 = new List<AcheivementStatus>();
		AcheivementStatus item45 = new AcheivementStatus();
		item45.isCollected = false;
		item45.isComplete = false;
		item45.rewardType = RewardType.HEARTS;
		item45.unlockAmount = 100L;
		item45.rewardAmount = 5L;
		item44.Add(item45);
		AcheivementStatus item46 = new AcheivementStatus();
		item46.isCollected = false;
		item46.isComplete = false;
		item46.rewardType = RewardType.HEARTS;
		item46.unlockAmount = 500L;
		item46.rewardAmount = 10L;
		item44.Add(item46);
		AcheivementStatus item47 = new AcheivementStatus();
		item47.isCollected = false;
		item47.isComplete = false;
		item47.rewardType = RewardType.HEARTS;
		item47.unlockAmount = 1000L;
		item47.rewardAmount = 25L;
		item44.Add(item47);
		AcheivementStatus item48 = new AcheivementStatus();
		item48.isCollected = false;
		item48.isComplete = false;
		item48.rewardType = RewardType.HEARTS;
		item48.unlockAmount = 5000L;
		item48.rewardAmount = 50L;
		item44.Add(item48);
		AcheivementStatus item49 = new AcheivementStatus();
		item49.isCollected = false;
		item49.isComplete = false;
		item49.rewardType = RewardType.HEARTS;
		item49.unlockAmount = 10000L;
		item49.rewardAmount = 100L;
		item44.Add(item49);
		item.statii = item44;
		list8.Add(item);
		List<toeAchievement> list9 = list;
		item = new toeAchievement();
		item.Name = "Unlock {0} Galleries";
		item.Description = "Not quite the MET, but you're starting well..";
		item.ImageName = "GUI/Chibis/Fairy";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.GALLERY;
		List<AcheivementStatus> item50 = new List<AcheivementStatus>();
		AcheivementStatus item51 = new AcheivementStatus();
		item51.isCollected = false;
		item51.isComplete = false;
		item51.rewardType = RewardType.HEARTS;
		item51.unlockAmount = 5L;
		item51.rewardAmount = 5L;
		item50.Add(item51);
		AcheivementStatus item52 = new AcheivementStatus();
		item52.isCollected = false;
		item52.isComplete = false;
		item52.rewardType = RewardType.HEARTS;
		item52.unlockAmount = 10L;
		item52.rewardAmount = 10L;
		item50.Add(item52);
		AcheivementStatus item53 = new AcheivementStatus();
		item53.isCollected = false;
		item53.isComplete = false;
		item53.rewardType = RewardType.HEARTS;
		item53.unlockAmount = 20L;
		item53.rewardAmount = 25L;
		item50.Add(item53);
		AcheivementStatus item54 = new AcheivementStatus();
		item54.isCollected = false;
		item54.isComplete = false;
		item54.rewardType = RewardType.HEARTS;
		item54.unlockAmount = 30L;
		item54.rewardAmount = 50L;
		item50.Add(item54);
		AcheivementStatus item55 = new AcheivementStatus();
		item55.isCollected = false;
		item55.isComplete = false;
		item55.rewardType = RewardType.HEARTS;
		item55.unlockAmount = 40L;
		item55.rewardAmount = 100L;
		item50.Add(item55);
		item.statii = item50;
		list9.Add(item);
		List<toeAchievement> list10 = list;
		item = new toeAchievement();
		item.Name = "View {0} Pieces of Art";
		item.Description = "You're a fan. Thanks for supporting us!";
		item.ImageName = "GUI/Rewards/Earth/Raptor/Raptor_01";
		item.Progress = 0L;
		item.unlockIdentifier = UnlockType.ARTWORK;
		List<AcheivementStatus> item56 = new List<AcheivementStatus>();
		AcheivementStatus item57 = new AcheivementStatus();
		item57.isCollected = false;
		item57.isComplete = false;
		item57.rewardType = RewardType.HEARTS;
		item57.unlockAmount = 10L;
		item57.rewardAmount = 5L;
		item56.Add(item57);
		AcheivementStatus item58 = new AcheivementStatus();
		item58.isCollected = false;
		item58.isComplete = false;
		item58.rewardType = RewardType.HEARTS;
		item58.unlockAmount = 20L;
		item58.rewardAmount = 10L;
		item56.Add(item58);
		AcheivementStatus item59 = new AcheivementStatus();
		item59.isCollected = false;
		item59.isComplete = false;
		item59.rewardType = RewardType.HEARTS;
		item59.unlockAmount = 50L;
		item59.rewardAmount = 25L;
		item56.Add(item59);
		AcheivementStatus item60 = new AcheivementStatus();
		item60.isCollected = false;
		item60.isComplete = false;
		item60.rewardType = RewardType.HEARTS;
		item60.unlockAmount = 75L;
		item60.rewardAmount = 50L;
		item56.Add(item60);
		AcheivementStatus item61 = new AcheivementStatus();
		item61.isCollected = false;
		item61.isComplete = false;
		item61.rewardType = RewardType.HEARTS;
		item61.unlockAmount = 100L;
		item61.rewardAmount = 100L;
		item56.Add(item61);
		item.statii = item56;
		list10.Add(item);
		// Assigns the same list object acheivementList already holds, so it changes nothing; the
		// return hands the finished set to the caller.
		toe.acheivementList = list;
		return toe;
	}
	
	/// <summary>
	/// Each Increase method follows one pattern: List.Find returns the first achievement with the
	/// matching UnlockType, and its Progress is raised. Find returns null when no entry matches, so
	/// the increment then throws NullReferenceException. A duplicate UnlockType would update only
	/// the first entry. Only Progress changes; no tier's isComplete is touched here.
	/// </summary>
	internal void IncreaseArtwork ()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.ARTWORK;
		}).Progress++;
	}
	
	internal void IncreaseGalleries()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.GALLERY;
		}).Progress++;
	}
	
	internal void IncreaseCriticalHits()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.CRITICAL_HIT;
		}).Progress++;
	}
	
	/// <summary>
	/// Adds the given amount instead of one, and a negative value lowers Progress; e.g. Progress 40
	/// with hearts 15 becomes 55, reaching the first HEARTS tier's unlockAmount of 50.
	/// </summary>
	internal void IncreaseInHearts (long hearts)
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.HEARTS;
		}).Progress += hearts;
	}
	
	internal void IncreaseInShards (long shards)
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.SHARDS;
		}).Progress += shards;
	}
	
	/// <summary>
	/// Adds the amount as a long, e.g. 999 plus 5 gives 1004, past the first GOLD tier's 1000.
	/// </summary>
	internal void IncreaseInGold (long gold)
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.GOLD;
		}).Progress += gold;
	}
	
	internal void IncreaseInMonsterKills ()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.MONSTER_KILLS;
		}).Progress++;
	}
	
	internal void IncreaseInBossKills ()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.BOSS_KILLS;
		}).Progress++;
	}
	
	internal void IncreaseInBossFails ()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.BOSS_FAIL;
		}).Progress++;
	}
	
	/// <summary>
	/// Adds exactly one per call, so 100 calls reach the first TAPS tier's goal.
	/// </summary>
	internal void IncreaseInTaps ()
	{
		acheivementList.Find((toeAchievement t) => {
			return t.unlockIdentifier == UnlockType.TAPS;
		}).Progress++;
	}
}
