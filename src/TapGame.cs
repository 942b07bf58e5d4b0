/*
 * Serializable game data: achievements whose progress marks the tiers it reaches as complete,
 * promo codes checked against the saved used-code list, the fixed table of creature rewards by
 * level, and the timing and payout of rewarded videos. PromoCode and VideoRewards read and change
 * shared state through TapGame.toe, so it must exist before Validate, CalculateShowVideo or
 * CollectReward runs. A rewarded video goes through a cycle: CalculateShowVideo picks an offer
 * once enough time has passed, Success marks it ready, and CollectReward pays it into the player's
 * assets and clears the flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Xml.Serialization;
using UnityEngine.SocialPlatforms;

using UnityEngine.Advertisements;



[Serializable]
public class toeAchievement
{
    public List<AcheivementStatus> statii { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public string ImageName { get; set; }
    private long _progress { get; set; }
    /// <summary>
    /// Stores the value, then marks complete every status whose unlockAmount is at or below it. For
    /// example, tiers of 10, 50 and 100 with Progress set to 60 complete the first two. Lowering
    /// progress never clears a completed tier, and when statii is null the value is only stored.
    /// </summary>
    public long Progress
    {
        get { return _progress; }
        set
        {
            _progress = value;
            if (statii != null)
            {
                statii.FindAll(t => t.unlockAmount <= value).ForEach(tt => tt.isComplete = true);
            }
            
        }
    }
    public UnlockType unlockIdentifier { get; set; }

    static System.Action<AcheivementStatus> unlockListener;
}

[Serializable]
public class PromoCode
{
    public string code { get; set; }
    public RewardType rewardOffered { get; set; }
    public long rewardAmount { get; set; }
    /// <summary>
    /// The built-in offer from Validate starts as false; saved entries keep whatever was stored.
    /// </summary>
    public bool isUsed { get; set; }
    public DateTime useDate { get; set; }
    /// <summary>
    /// A code already in TapGame.toe.usedCodes returns that saved entry, so the caller sees its
    /// isUsed and useDate. One hard-coded code yields a fresh, unused offer of 10000 gold dated
    /// now. Any other text returns an empty PromoCode whose code is null, which sets an unknown
    /// text apart from a match.
    /// </summary>
    public static PromoCode Validate(string promoText)
    {
        if (TapGame.toe.usedCodes.Find(t => t.code == promoText) != null)
        {
            return TapGame.toe.usedCodes.Find(t => t.code == promoText);
        }
        else if (promoText == "PITYTHEFOOL")
        {
            return new PromoCode() { rewardAmount = 10000, rewardOffered = RewardType.GOLD, useDate = DateTime.Now, code = "PITYTHEFOOL", isUsed = false };
        }
        else
        {
            return new PromoCode();
        }
            
    }
}


[Serializable]
public class RewardsOverview
{
    public List<Reward> rewards { get; set; }

    /// <summary>
    /// Builds the fixed reward table in ascending level order: 40 entries, one every 10 levels from
    /// 10 to 400, each locked with an unlock price of 10. Only the first entry spells out its
    /// gallery; its three stages chain through requiresLevelUnlock -1, 0 and 1, with prices 0, 10
    /// and 25.
    /// </summary>
    internal static RewardsOverview Initialise()
    {
        RewardsOverview overview = new RewardsOverview();
        overview.rewards = new List<Reward>();
        overview.rewards.Add(new Reward()
        {
            AvailableAtLevel = 10,
            CreatureName = "Raptor",
            gallery = new List<GalleryReward>() {
                             new GalleryReward() { GalleryDescription = "Raptor Girl starts off as a cute lil’ French girl, with great style and a sweet demeanour.", GalleryImageName = "GUI/Rewards/Earth/Raptor/Raptor_01", GalleryImageTitle = "Raptor Girl Stage One", GallerytRewardId = 0, NSFW = false, requiresLevelUnlock = -1, unlockPrice = 0 },
                             new GalleryReward() { GalleryDescription = "As she progresses she becomes more French and more haughty.", GalleryImageName = "GUI/Rewards/Earth/Raptor/Raptor_02", GalleryImageTitle = "Raptor Girl Stage Two", GallerytRewardId = 1, NSFW = false, requiresLevelUnlock = 0, unlockPrice = 10 },
                             new GalleryReward() { GalleryDescription = "Developing into a sophisticated lady, full of mysterious and sexy charm.", GalleryImageName = "GUI/Rewards/Earth/Raptor/Raptor_03", GalleryImageTitle = "Raptor Girl Stage Three", GallerytRewardId = 2, NSFW = false, requiresLevelUnlock = 1, unlockPrice = 25 }
                         },
            isUnlocked = false,
            unlockPrice = 10,
        });
        // The remaining galleries come from GenerateDefaultGalleryList, which takes an image name,
        // an element group and a stage count. The count is 3 for most entries and 4 for the
        // Rabbit, Monkey and Gingerbread entries.
        overview.rewards.Add(new Reward() { AvailableAtLevel = 20, isUnlocked = false, unlockPrice = 10, CreatureName = "Dragon", gallery = GalleryReward.GenerateDefaultGalleryList("Dragon", "Fire", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 30, isUnlocked = false, unlockPrice = 10, CreatureName = "Scorpion", gallery = GalleryReward.GenerateDefaultGalleryList("Scorpion", "Dark", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 40, isUnlocked = false, unlockPrice = 10, CreatureName = "Tiger", gallery = GalleryReward.GenerateDefaultGalleryList("Tiger", "Fire", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 50, isUnlocked = false, unlockPrice = 10, CreatureName = "SNOWFOX", gallery = GalleryReward.GenerateDefaultGalleryList("SnowFox", "Light", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 60, isUnlocked = false, unlockPrice = 10, CreatureName = "TURTLE", gallery = GalleryReward.GenerateDefaultGalleryList("Turtle", "Fire", 3)});
        overview.rewards.Add(new Reward() { AvailableAtLevel = 70, isUnlocked = false, unlockPrice = 10, CreatureName = "UNICORN", gallery = GalleryReward.GenerateDefaultGalleryList("Unicorn", "Fantasy", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 80, isUnlocked = false, unlockPrice = 10, CreatureName = "Flowergirl", gallery = GalleryReward.GenerateDefaultGalleryList("Flowergirl", "Earth", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 90, isUnlocked = false, unlockPrice = 10, CreatureName = "SEAHORSE", gallery = GalleryReward.GenerateDefaultGalleryList("Seahorse", "Water", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 100, isUnlocked = false, unlockPrice = 10, CreatureName = "ROBOT", gallery = GalleryReward.GenerateDefaultGalleryList("Robot", "Electric", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 110, isUnlocked = false, unlockPrice = 10, CreatureName = "ORCA", gallery = GalleryReward.GenerateDefaultGalleryList("Orca", "Water", 3) });
        // CreatureName and the name passed to the generator can differ, as ICECREAM and
        // IceCreamGirl do here, and casing varies, so code relating the two must not assume they
        // are equal.
        overview.rewards.Add(new Reward() { AvailableAtLevel = 120, isUnlocked = false, unlockPrice = 10, CreatureName = "ICECREAM", gallery = GalleryReward.GenerateDefaultGalleryList("IceCreamGirl", "Fantasy", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 130, isUnlocked = false, unlockPrice = 10, CreatureName = "PANDA", gallery = GalleryReward.GenerateDefaultGalleryList("Panda", "Light", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 140, isUnlocked = false, unlockPrice = 10, CreatureName = "RABBIT", gallery = GalleryReward.GenerateDefaultGalleryList("Rabbit", "Light", 4) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 150, isUnlocked = false, unlockPrice = 10, CreatureName = "GECKO", gallery = GalleryReward.GenerateDefaultGalleryList("Gecko", "Dark", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 160, isUnlocked = false, unlockPrice = 10, CreatureName = "MONKEY", gallery = GalleryReward.GenerateDefaultGalleryList("Monkey", "Earth", 4) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 170, isUnlocked = false, unlockPrice = 10, CreatureName = "DRAGONFLY", gallery = GalleryReward.GenerateDefaultGalleryList("Dragonfly", "Water", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 180, isUnlocked = false, unlockPrice = 10, CreatureName = "GINGERBREAD", gallery = GalleryReward.GenerateDefaultGalleryList("GingerbreadGirl", "Fantasy", 4) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 190, isUnlocked = false, unlockPrice = 10, CreatureName = "BEE", gallery = GalleryReward.GenerateDefaultGalleryList("Bee", "Electric", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 200, isUnlocked = false, unlockPrice = 10, CreatureName = "Light Mantis", gallery = GalleryReward.GenerateDefaultGalleryList("LightMantis", "Light", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 210, isUnlocked = false, unlockPrice = 10, CreatureName = "BAT", gallery = GalleryReward.GenerateDefaultGalleryList("Bat", "Fire", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 220, isUnlocked = false, unlockPrice = 10, CreatureName = "ANGEL", gallery = GalleryReward.GenerateDefaultGalleryList("Angel", "Fantasy", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 230, isUnlocked = false, unlockPrice = 10, CreatureName = "CHICKEN", gallery = GalleryReward.GenerateDefaultGalleryList("Chicken", "Electric", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 240, isUnlocked = false, unlockPrice = 10, CreatureName = "MAMMOTH", gallery = GalleryReward.GenerateDefaultGalleryList("Mammoth", "Earth", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 250, isUnlocked = false, unlockPrice = 10, CreatureName = "Devil", gallery = GalleryReward.GenerateDefaultGalleryList("Demon", "Dark", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 260, isUnlocked = false, unlockPrice = 10, CreatureName = "FROG", gallery = GalleryReward.GenerateDefaultGalleryList("Frog", "Water", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 270, isUnlocked = false, unlockPrice = 10, CreatureName = "FAIRY", gallery = GalleryReward.GenerateDefaultGalleryList("Fairy", "Light", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 280, isUnlocked = false, unlockPrice = 10, CreatureName = "SQUIRREL", gallery = GalleryReward.GenerateDefaultGalleryList("Squirrel", "Fire", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 290, isUnlocked = false, unlockPrice = 10, CreatureName = "MONSTER", gallery = GalleryReward.GenerateDefaultGalleryList("Monster", "Fantasy", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 300, isUnlocked = false, unlockPrice = 10, CreatureName = "DEER", gallery = GalleryReward.GenerateDefaultGalleryList("Deer", "Electric", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 310, isUnlocked = false, unlockPrice = 10, CreatureName = "ASIAN DRAGON", gallery = GalleryReward.GenerateDefaultGalleryList("AsianDragon", "Earth", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 320, isUnlocked = false, unlockPrice = 10, CreatureName = "FERRET", gallery = GalleryReward.GenerateDefaultGalleryList("Ferret", "Dark", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 330, isUnlocked = false, unlockPrice = 10, CreatureName = "SQUID", gallery = GalleryReward.GenerateDefaultGalleryList("Squid", "Water", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 340, isUnlocked = false, unlockPrice = 10, CreatureName = "SHEEP", gallery = GalleryReward.GenerateDefaultGalleryList("Sheep", "Light", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 350, isUnlocked = false, unlockPrice = 10, CreatureName = "GRYFFIN", gallery = GalleryReward.GenerateDefaultGalleryList("Gryffin", "Fantasy", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 360, isUnlocked = false, unlockPrice = 10, CreatureName = "GIRAFFE", gallery = GalleryReward.GenerateDefaultGalleryList("Giraffe", "Electric", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 370, isUnlocked = false, unlockPrice = 10, CreatureName = "BEAR", gallery = GalleryReward.GenerateDefaultGalleryList("Bear", "Earth", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 380, isUnlocked = false, unlockPrice = 10, CreatureName = "ANGLER", gallery = GalleryReward.GenerateDefaultGalleryList("AnglerFish", "Dark", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 390, isUnlocked = false, unlockPrice = 10, CreatureName = "PENGUIN", gallery = GalleryReward.GenerateDefaultGalleryList("Penguin", "Water", 3) });
        overview.rewards.Add(new Reward() { AvailableAtLevel = 400, isUnlocked = false, unlockPrice = 10, CreatureName = "FREA", gallery = GalleryReward.GenerateDefaultGalleryList("Frea", "Electric", 3) });
        return overview;
    }
}

/// <summary>
/// One creature's entry in the reward table: the level it appears at, its price, its unlocked flag
/// and its gallery stages.
/// </summary>
[Serializable]
public class Reward
{
    public bool isUnlocked { get; set; }
    public long unlockPrice { get; set; }
    public string CreatureName { get; set; }
    public int AvailableAtLevel { get; set; }

    public List<GalleryReward> gallery { get; set; }
}


[Serializable]
public class VideoRewards
{
    public DateTime lastVideoWatched { get; set; }
    public DateTime lastPrompted { get; set; }
    public bool lastWatched { get; set; }
    public int totalVideosWatched { get; set; }
    public int totalVideosDismissed { get; set; }
    public RewardType rewardOffered { get; set; }
    public long rewardAmount { get; set; }

    public bool isReadyForCollection { get; set; }
    
    /// <summary>
    /// Returns true only when no reward awaits collection and more than minToWait minutes have
    /// passed since lastPrompted; a default lastPrompted of DateTime.MinValue lets the first call
    /// pass. On true it flips the offer, sets its amount and stamps lastPrompted, so the next wait
    /// starts from now.
    /// </summary>
    internal bool CalculateShowVideo()
    {
        if (!isReadyForCollection)
        {
            // Later checks override earlier ones, so the last match wins. The wait is 10 by
            // default, 15 if the last prompt wasn't watched but some video was watched before, 5
            // if the last video fell on today's day of year (the year is not compared), and 30
            // while totalVideosDismissed exceeds 3. For example, a video watched earlier today
            // plus 4 dismissals gives 30.
            int minToWait = 10;
            if (lastWatched == false && lastVideoWatched != DateTime.MinValue)
            {
                minToWait = 15;
            }
            if (lastVideoWatched.DayOfYear == DateTime.Now.DayOfYear)
            {
                minToWait = 5;//Come back for more
            }
            if (totalVideosDismissed > 3)//Tired of them asking
            {
                minToWait = 30;
            }
            // Measured from lastPrompted, not lastVideoWatched, so each offer starts a new wait
            // whether or not it was watched.
            System.TimeSpan diff = DateTime.Now - lastPrompted;
            if (diff > System.TimeSpan.FromMinutes(minToWait))
            {
                // GOLD becomes enum value 1; any other value becomes 0.
                rewardOffered = (RewardType)((int)(rewardOffered == RewardType.GOLD ? 1 : 0));//alter it
                // Value 0 gets the factor 1.61; any other value gets 5.
                double multiplicant = (int)rewardOffered == 0 ? 1.61 : 5;
                // A HEARTS offer uses a base of 1, so factor 5 gives 5 and factor 1.61 truncates
                // to 1. Other offers scale the first ability's reward multiplier; for example,
                // 1000 × 1.61 truncates to 1610. This reads TapGame.toe.player.abilities[0], so
                // that list must hold at least one ability.
                rewardAmount = (long)(((rewardOffered == RewardType.HEARTS ? 1 : TapGame.toe.player.abilities[0].GetRewardMultiplier()) * multiplicant));

                lastPrompted = DateTime.Now;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Adds rewardAmount to the matching asset: enum value 0 goes to Gold, HEARTS to Hearts and
    /// SHARDS to Shards, while any other type adds nothing. The ready flag is cleared in every
    /// case.
    /// </summary>
    public void CollectReward()
    {
        if((int)rewardOffered == 0)
        {
            TapGame.toe.player.assets.Gold += rewardAmount;
        }
        else if (rewardOffered == RewardType.HEARTS)
        {
            TapGame.toe.player.assets.Hearts += rewardAmount;
        }
        else if (rewardOffered == RewardType.SHARDS)
        {
            TapGame.toe.player.assets.Shards += rewardAmount;
        }
        isReadyForCollection = false;
    }

    /// <summary>
    /// Marks the reward ready, which makes CalculateShowVideo return false until CollectReward
    /// runs. It also counts the watch, records its time and resets the dismissal count, so the
    /// 30-minute wait no longer applies.
    /// </summary>
    internal void Success()
    {
        isReadyForCollection = true;
        totalVideosWatched ++;
        lastWatched = true;
        lastVideoWatched = DateTime.Now;
        totalVideosDismissed = 0;
    }

    internal void Skipped()
    {
    }

    internal void Failed()
    {
    }
}
