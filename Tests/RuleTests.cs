/*
 * Tests the game's rules without any scene. NewSave clears PlayerPrefs, resets the static
 * TapGame.toe and loads a fresh save into it. The tests then call the model classes directly:
 * video reward timing and alternation, ability levels, tap damage, creature waves, achievement
 * tiers, promo codes, number shortening and gallery chains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests
{
    static TapsOfEradine NewSave()
    {
        PlayerPrefs.DeleteAll();
        TapGame.toe = null;
        // The loaded save is also stored in TapGame.toe, so code that reads the static sees it.
        return TapGame.toe = TapsOfEradine.LoadSavedData();
    }

    static bool Shows(VideoRewards video, double minutesSincePrompt)
    {
        // Backdates the last prompt by the given minutes, so calls just below and just above a
        // limit bracket it.
        video.lastPrompted = DateTime.Now.AddMinutes(-minutesSincePrompt);
        return video.CalculateShowVideo();
    }

    [Fact]
    public void VideoOffersWaitByHowThePlayerAnswered()
    {
        VideoRewards video = NewSave().videoRewards;
        Assert.False(Shows(video, 9));
        // A fresh save waits between 9 and 11 minutes. An offer resets lastPrompted to now, so an
        // immediate second call is false.
        Assert.True(Shows(video, 11));
        Assert.True(video.lastPrompted > DateTime.Now.AddMinutes(-1));
        Assert.False(video.CalculateShowVideo());

        video.lastVideoWatched = DateTime.Now.AddDays(-1);
        // After a video watched a day ago, the wait is between 14 and 16 minutes.
        Assert.False(Shows(video, 14));
        Assert.True(Shows(video, 16));

        video.lastVideoWatched = DateTime.Now;
        // A video watched just now makes 6 minutes enough.
        Assert.True(Shows(video, 6));

        video.totalVideosDismissed = 4;
        // Four dismissals raise the wait to between 29 and 31 minutes, even with a video just
        // watched.
        Assert.False(Shows(video, 29));
        Assert.True(Shows(video, 31));

        video.isReadyForCollection = true;
        // A reward still waiting to be collected blocks every offer, even after an hour.
        Assert.False(Shows(video, 60));
    }

    [Fact]
    public void VideoOffersAlternateBetweenGoldAndHearts()
    {
        VideoRewards video = NewSave().videoRewards;
        video.rewardOffered = RewardType.HEARTS;
        Assert.True(Shows(video, 60));
        // Starting from HEARTS, offers alternate: 128 gold, then 5 hearts.
        Assert.Equal(RewardType.GOLD, video.rewardOffered);
        Assert.Equal(128, video.rewardAmount);

        Assert.True(Shows(video, 60));
        Assert.Equal(RewardType.HEARTS, video.rewardOffered);
        Assert.Equal(5, video.rewardAmount);
    }

    [Fact]
    public void AbilitiesLevelUpToTheirMaximum()
    {
        TapsOfEradine toe = NewSave();
        Ability cosmo = toe.player.abilities[0];
        cosmo.LevelUp();
        cosmo.LevelUp();
        // Two levels from a new save give level 2, price 101 and DPS 4; 101 is also the third cost
        // in ScreenTests' sequence 50, 71, 101.
        Assert.Equal(new long[] { 2, 101, 4 }, new long[] { cosmo.Level, cosmo.GoldPrice, cosmo.DPS });

        Ability big = new Ability { Level = 50, LevelMax = 60, DPS = 1000, GoldPrice = 10 };
        big.LevelUp();
        // Growth differs with DPS: 1000 gains 170, 50 gains 20 and 500 gains 110.
        Assert.Equal(1170, big.DPS);
        big.DPS = 50;
        big.LevelUp();
        Assert.Equal(70, big.DPS);
        big.DPS = 500;
        big.LevelUp();
        Assert.Equal(610, big.DPS);

        Ability full = new Ability { Level = 10, LevelMax = 10, DPS = 5, GoldPrice = 10 };
        full.LevelUp();
        // At LevelMax nothing changes and the ability stays inactive.
        Assert.Equal(new long[] { 10, 10, 5 }, new long[] { full.Level, full.GoldPrice, full.DPS });
        Assert.False(full.isActive);
    }

    [Fact]
    public void CosmoLevelsRevealTheAbilitiesOfThatLevel()
    {
        TapsOfEradine toe = NewSave();
        for (int i = 0; i < 9; i++) toe.player.abilities[0].LevelUp();
        Assert.Equal(new[] { true, true, false }, toe.player.abilities.Take(3).Select(a => a.isVisible));
        toe.player.abilities[0].LevelUp();
        // The ninth Cosmo level shows the first two abilities; the tenth reveals SuperBlow, which
        // the upgrade screen labels "At Lvl 10".
        Assert.True(toe.player.abilities[2].isVisible);
    }

    [Fact]
    public void TapDamageCountsFreaOnlyOnceActive()
    {
        List<Ability> abilities = NewSave().player.abilities;
        Assert.Equal(2, Ability.CalculateTapDamage(abilities));
        abilities[1].LevelUp();
        // Frea adds nothing at level 0 and 14 at level 1.
        Assert.Equal(2 + 14, Ability.CalculateTapDamage(abilities));
    }

    [Fact]
    public void EachWaveEndsWithItsBoss()
    {
        TapsOfEradine toe = NewSave();
        List<Creature> wave = Creature.GetCreatures(3, 9);
        // Stage 3 gives ten creatures: nine Earth Minions, then exactly one boss at the end.
        Assert.Equal(10, wave.Count);
        Assert.All(wave.Take(9), c => Assert.Equal("Earth Minion", c.Name));
        Assert.True(wave.Last().isBoss);
        Assert.Equal("Earth Boss", wave.Last().Name);
        Assert.Equal(1, wave.Count(c => c.isBoss));

        Creature boss = Creature.GetCreatures(20, 9).Last();
        Assert.True(boss.isBoss);
        Assert.InRange(boss.HeartValue, 2, 4);
        Assert.Equal(1, boss.ShardValue);
        Assert.Equal(0, Creature.GetCreatures(21, 9).Last().ShardValue);
        TapGame.toe = new TapsOfEradine();
        // Stage 20's boss pays 2 to 4 hearts and a shard, stage 21's pays none, and with a new
        // TapsOfEradine in place stage 30's pays one.
        Assert.Equal(1, Creature.GetCreatures(30, 9).Last().ShardValue);

        Assert.Equal("ERADINE Boss", Creature.GetCreatures(400, 9).Last().Name);
        Assert.Equal("ERADINE Minion", Creature.GetCreatures(405, 9).First().Name);
        Assert.Equal("GUI/Chibis/Eradine", Creature.GetImageLocationByName("ERADINE Boss"));
    }

    [Fact]
    public void AchievementProgressCompletesEveryTierItReaches()
    {
        toeAchievement taps = Achievements.Instantiate().acheivementList[0];
        taps.Progress = 1000;
        Assert.Equal(new[] { true, true, false, false, false }, taps.statii.Select(s => s.isComplete));
        taps.Progress = 5;
        // 1000 completes the first two of five tiers; lowering progress to 5 leaves tier 1
        // complete.
        Assert.True(taps.statii[1].isComplete);

        toeAchievement bare = new toeAchievement { Progress = 7 };
        // An achievement with no tiers still stores its progress.
        Assert.Equal(7, bare.Progress);
    }

    [Fact]
    public void PromoCodesMatchExactlyAndStayUsed()
    {
        TapsOfEradine toe = NewSave();
        PromoCode code = PromoCode.Validate("PITYTHEFOOL");
        Assert.Equal(10000, code.rewardAmount);
        Assert.False(code.isUsed);
        // Matching is exact and case-sensitive; an unknown code comes back as an object whose code
        // is null.
        Assert.Equal(0, PromoCode.Validate("pitythefool").rewardAmount);
        Assert.Null(PromoCode.Validate("OTHER").code);

        code.isUsed = true;
        toe.usedCodes.Add(code);
        // A code held in usedCodes is returned as that same instance.
        Assert.Same(code, PromoCode.Validate("PITYTHEFOOL"));
    }

    [Fact]
    public void NumbersAreShortenedByTheirSize()
    {
        Assert.Equal("999", Numberwang.FormatLong(999));
        Assert.Equal("1K", Numberwang.FormatLong(1000));
        // Numbers are truncated, not rounded: 1999 gives 1K and 2500000 gives 2M.
        Assert.Equal("1K", Numberwang.FormatLong(1999));
        Assert.Equal("2M", Numberwang.FormatLong(2500000));
        Assert.Equal("3B", Numberwang.FormatLong(3000000001));
        Assert.Equal("4T", Numberwang.FormatLong(4000000000001));
        Assert.Equal("5a", Numberwang.FormatLong(5000000000000001));
    }

    [Fact]
    public void GalleriesChainEachImageToTheOneBefore()
    {
        List<GalleryReward> three = GalleryReward.GenerateDefaultGalleryList("Dragon", "Fire");
        Assert.Equal(new[] { -1, 0, 1 }, three.Select(g => g.requiresLevelUnlock));
        // Image 0 needs no earlier image and is free, each later one needs the one before it, and
        // prices run 0, 10, 25 and up to 50 for the fifth.
        Assert.Equal(new long[] { 0, 10, 25 }, three.Select(g => g.unlockPrice));
        Assert.Equal("GUI/Rewards/Fire/Dragon/Dragon_02", three[1].GalleryImageName);

        List<GalleryReward> five = GalleryReward.GenerateDefaultGalleryList("Monkey", "Earth", 5);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, five.Select(g => g.GallerytRewardId));
        Assert.Equal(new[] { 2, 3 }, five.Skip(3).Select(g => g.requiresLevelUnlock));
        Assert.Equal(50, five[4].unlockPrice);
        // Image names count from 1 with two digits, so id 4 is "Monkey_05".
        Assert.Equal("GUI/Rewards/Earth/Monkey/Monkey_05", five[4].GalleryImageName);
    }
}
