/*
 * Tests of the other scenes, reached from the battle screen. Each test opens a scene through
 * Navigation or Play.Load and advances 0.1 seconds so its panels are built. It then acts through
 * the scene's scripts or Play.Click and reads texts by object path. The screens covered are
 * upgrades, helpers, galleries, statistics, achievements, the loading panel and the download error
 * text.
 */
using UnityEngine;
using Xunit;

/// <summary>The other scenes' jobs, reached from the battle screen.</summary>
public class ScreenTests
{
    static PlayerUpgrade Upgrade(string path)
    {
        return GameObject.Find(path).GetComponent<PlayerUpgrade>();
    }

    [Fact]
    public void UpgradesAreBoughtWithGoldAndShowAbilitiesAtTheirLevel()
    {
        Play.NewGame();
        Play.Script<Navigation>().PlayerUpgradeScene();
        // The tick lets the newly loaded scene build its panels before texts are read.
        Engine.Advance(0.1);
        Assert.Equal("At Lvl 5", Play.Text("PlayerUpgrade01/FreaUpgrade/Text"));

        Upgrade("PlayerUpgrade00/CosmoUpgrade").Upgrade();
        // With no gold, an upgrade does nothing and the level stays at 0.
        Assert.Equal("Lv. 0", Play.Text("PlayerUpgrade00/UpgradeValue"));

        TapGame.toe.player.assets.Gold = 1000;
        for (int i = 0; i < 5; i++) Upgrade("PlayerUpgrade00/CosmoUpgrade").Upgrade();
        Assert.Equal("Lv. 5", Play.Text("PlayerUpgrade00/UpgradeValue"));
        // Five Cosmo levels cost 50+71+101+144+205 = 571, leaving 429 gold, and raise tap damage
        // to 14. Frea's label changes to "Level Up" and SuperBlow's to "At Lvl 10".
        Assert.Equal(1000 - (50 + 71 + 101 + 144 + 205), TapGame.toe.player.assets.Gold);
        Assert.Equal(14, TapGame.toe.player.tapDamage);
        Assert.Equal("Level Up", Play.Text("PlayerUpgrade01/FreaUpgrade/Text"));
        Assert.Equal("At Lvl 10", Play.Text("PlayerUpgrade02/SuperBlow/Text"));

        Upgrade("PlayerUpgrade01/FreaUpgrade").Upgrade();
        // Frea's first level adds 14, as in RuleTests.
        Assert.Equal(14 + 14, TapGame.toe.player.tapDamage);
    }

    [Fact]
    public void HelpersAreListedLevelledForGoldAndRevivedForAShard()
    {
        Play.NewGame();
        HelperCreature raptor = TapGame.toe.player.creatures[0];
        raptor.isActive = true;
        TapGame.toe.player.assets.Gold = 150;
        Play.Script<Navigation>().CreaturesScene();
        Engine.Advance(0.1);
        Assert.Equal("Raptor", Play.Text("CharacterPanel/CreatureName"));
        // The first panel has no number and the last, CharacterPanel38, unlocks at stage 390, so
        // 39 helpers are listed.
        Assert.Equal("At Lvl 390", Play.Text("CharacterPanel38/BuyUpgrade/DPS"));

        CreaturesScene button = GameObject.Find("CharacterPanel/BuyUpgrade").GetComponent<CreaturesScene>();
        button.LevelUpButton();
        Assert.Equal("Lv. 1", Play.Text("CharacterPanel/LEVEL"));
        Assert.Equal("DPS: 11", Play.Text("CharacterPanel/DPS"));
        Assert.Equal("161g", Play.Text("CharacterPanel/BuyUpgrade/Price"));
        // The first level costs 100, taking 150 gold to 50. The next costs 161, so the second
        // click leaves the level at 1.
        Assert.Equal("50g", Play.Text("PlayerGoldAmount"));
        button.LevelUpButton();
        Assert.Equal(1, raptor.Level);

        raptor.isDead = true;
        button.UpdateInterface();
        Assert.Equal("DEAD!", Play.Text("CharacterPanel/CreatureName"));
        // For a dead helper the button revives instead of levelling; without a shard nothing
        // happens.
        button.LevelUpButton();
        Assert.True(raptor.isDead);
        TapGame.toe.player.assets.Shards = 1;
        button.LevelUpButton();
        Assert.False(raptor.isDead);
        // Reviving costs the one shard and leaves the level as it was.
        Assert.Equal(0, TapGame.toe.player.assets.Shards);
        Assert.Equal("Lv. 1", Play.Text("CharacterPanel/LEVEL"));
    }

    [Fact]
    public void AGalleryUnlocksForHeartsOnceItsStageIsReached()
    {
        Play.NewGame();
        TapGame.toe.player.assets.Hearts = 10;
        Play.Script<Navigation>().ShardsScene();
        Engine.Advance(0.1);
        Assert.Equal("AT LVL 10", Play.Text("RewardPanel0000/WantedLevel"));
        Play.Click("RewardPanel0000/UnlockButton");
        Engine.Advance(0.1);
        // Before stage 10 the click spends no hearts.
        Assert.Equal(10, TapGame.toe.player.assets.Hearts);

        TapGame.toe.currentLevel.levelNumber = 10;
        // The scene is reloaded so its panels reflect the new stage.
        Play.Load("RewardsScene");
        Assert.Equal("Unlock", Play.Text("RewardPanel0000/UnlockButton"));
        Play.Click("RewardPanel0000/UnlockButton");
        Engine.Advance(0.1);
        Assert.Equal("View", Play.Text("RewardPanel0000/UnlockButton"));
        // Unlocking costs 10 hearts, turns the button to "View" and counts the gallery.
        Assert.Equal(0, TapGame.toe.player.assets.Hearts);
        Assert.Equal(1, TapGame.toe.stats.GalleriesUnlocked);

        Play.Click("RewardPanel0000/UnlockButton");
        Engine.Advance(0.1);
        Assert.Equal(new[] { "RewardGallery" }, Engine.LoadedScenes);
        // "View" loads RewardGallery with this gallery's index as the active one.
        Assert.Equal(0, RewardPosterPanel.ActiveRewardGallery);
    }

    [Fact]
    public void AnImageUnlocksOnlyAfterTheOneItRequires()
    {
        Play.NewGame();
        TapGame.toe.rewards.rewards[0].isUnlocked = true;
        TapGame.toe.player.assets.Hearts = 20;
        RewardPosterPanel.ActiveRewardGallery = 0;
        Play.Load("RewardGallery");
        RewardGalleryScene gallery = Play.Script<RewardGalleryScene>();

        gallery.PaginationOneClicked(1);
        // Image 1 needs the first image, shown as "Requires 1", and until then unlocking spends
        // nothing.
        Assert.Equal("Requires 1", Play.Text("UnlockText"));
        gallery.unlockButton();
        Assert.Equal(20, TapGame.toe.player.assets.Hearts);

        gallery.PaginationOneClicked(0);
        gallery.unlockButton();
        Assert.Equal("Raptor Girl Stage One", Play.Text("RewardTitle"));
        gallery.PaginationOneClicked(1);
        Assert.Equal("x10", Play.Text("UnlockAmount"));
        gallery.unlockButton();
        Assert.Equal("Raptor Girl Stage Two", Play.Text("RewardTitle"));
        // Image 0 costs nothing and image 1 costs 10, so 20 hearts drop to 10 with two images
        // unlocked.
        Assert.Equal(10, TapGame.toe.player.assets.Hearts);
        Assert.Equal(2, TapGame.toe.stats.ArtworkUnlocked);
    }

    [Fact]
    public void StatisticsShowTheSavedCounters()
    {
        Play.NewGame();
        TapGame.toe.stats.Taps = 1500;
        TapGame.toe.stats.BossFails = 3;
        TapGame.toe.stats.timePlayed = new System.TimeSpan(26, 5, 7);
        Play.Script<Navigation>().PlayerStatistics();
        Engine.Advance(0.1);

        Assert.Equal("1K", Play.Text("TapsValue"));
        Assert.Equal("3", Play.Text("BossFailsValue"));
        // 26 hours show as "26:05:07" and are not folded into days; days show "0d".
        Assert.Equal("26:05:07", Play.Text("TimePlayed"));
        Assert.Equal("0d", Play.Text("DaysPlayed"));
    }

    [Fact]
    public void ACompletedTierIsCollectedOnceAndABossKillCountsOnce()
    {
        TapGame game = Play.NewGame();
        TapGame.toe.currentLevel.currentCreature = 9;
        Play.Enemy(1);
        game.TapScreen();
        // A boss kill adds exactly one to the third achievement.
        Assert.Equal(1, TapGame.toe.achievements.acheivementList[2].Progress);

        TapGame.toe.achievements.acheivementList[0].Progress = 150;
        TapGame.toe.achievements.acheivementList[1].Progress = 1000000;
        Play.Script<Navigation>().Achievements();
        Engine.Advance(0.1);
        Assert.Equal("Tap 1K times", Play.Text("Achievement000/AchievementTitle"));
        Assert.Equal("Kill 1M Monsters", Play.Text("Achievement001/AchievementTitle"));
        Assert.Equal("Collect", Play.Text("Achievement000/GetReward/Text"));
        long hearts = TapGame.toe.player.assets.Hearts;

        Play.Click("Achievement000/GetReward");
        Play.Click("Achievement000/GetReward");
        // Two clicks pay the tier's 5 hearts only once; the button then reads "Reward" with a cost
        // of 10.
        Assert.Equal(hearts + 5, TapGame.toe.player.assets.Hearts);
        Assert.Equal("Reward", Play.Text("Achievement000/GetReward/Text"));
        Assert.Equal("10", Play.Text("Achievement000/GetReward/Cost"));
    }

    [Fact]
    public void TheLoadingPanelWaitsTwoSeconds()
    {
        Play.NewGame();
        Play.Load("LoadingPanel");
        Engine.Advance(1.8);
        Assert.Equal(new[] { "LoadingPanel" }, Engine.LoadedScenes);
        Engine.Advance(0.3);
        // The switch to the battle screen happens between 1.8 and 2.1 seconds after the load.
        Assert.Equal(new[] { "TapScreenVolcano" }, Engine.LoadedScenes);
    }

    [Fact]
    public void AMissingExpansionFileShowsItsError()
    {
        Play.NewGame();
        GameObject downloader = new GameObject("Downloader");
        Object.DontDestroyOnLoad(downloader);
        downloader.AddComponent<LoaderScene>().continueDownload();
        Engine.Advance(1);
        // The downloader ran for a second before it is removed; the DebugText it wrote is still
        // there to check.
        Object.Destroy(downloader);

        Assert.Contains("Loading from file://", Play.Text("DebugText"));
        Assert.Contains("wwww error", Play.Text("DebugText"));
    }
}
