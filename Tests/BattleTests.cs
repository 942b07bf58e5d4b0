/*
 * Tests of the battle screen played through the scenes. Each test starts a fresh game with
 * Play.NewGame and sets state directly on the static TapGame.toe. It then calls TapGame's handlers
 * as buttons would, and lets Engine.Advance drive timed behaviour. Results are read as on-screen
 * texts and panel activity. Play.Restart checks what a saved game carries into the next start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The battle screen's jobs, played through the scenes.</summary>
public class BattleTests
{
    [Fact]
    public void StartLeadsToTheBattleScreenWithTheWelcomePanel()
    {
        TapGame game = Play.NewGame();

        Assert.Equal(new[] { "TapScreenVolcano" }, Engine.LoadedScenes);
        Assert.True(game.welcomePanel.activeSelf);
        // Welcome texts sit under their panel because Scenes.Panel parents them there.
        Assert.StartsWith("Welcome", Play.Text("welcomePanel/Interface_Welcome_Welcome_01"));
        Assert.Equal("1", Play.Text("Interface_StageNumber"));
        Assert.Equal("1 of 10", Play.Text("Interface_Enemies"));
    }

    [Fact]
    public void TapsHurtKillAndMoveOnToTheNextStage()
    {
        TapGame game = Play.NewGame();
        Play.Enemy(100);
        game.TapScreen();
        // A new save taps for 2, matching RuleTests' CalculateTapDamage, so 100 HP drops to 98.
        Assert.Equal("98 HP", Play.Text("Interface_EnemyHealth"));

        // A 2-HP enemy dies in one tap, so the gold label equals its GoldValue with a "g" suffix
        // and the count moves from 1 to 2 of 10.
        long gold = Play.Enemy(2).GoldValue;
        game.TapScreen();
        Assert.Equal(gold + "g", Play.Text("Interface_PlayerGold"));
        Assert.Equal("2 of 10", Play.Text("Interface_Enemies"));

        // Index 9 is the tenth and last creature of the wave, the boss. Killing it moves to stage
        // 2 and restarts the count at 1 of 10.
        TapGame.toe.currentLevel.currentCreature = 9;
        Assert.True(Play.Enemy(2).isBoss);
        game.TapScreen();
        Assert.Equal("2", Play.Text("Interface_StageNumber"));
        Assert.Equal("1 of 10", Play.Text("Interface_Enemies"));
        Assert.Equal(1, TapGame.toe.stats.BossKills);
    }

    [Fact]
    public void HelpersHitEverySecondAndPlayTimeCounts()
    {
        Play.NewGame();
        TapGame.toe.player.creatures[0].Level = 1;
        Play.Enemy(1000);
        TimeSpan played = TapGame.toe.stats.timePlayed;

        Engine.Advance(2);

        // Two seconds with a level-1 helper take 1000 HP to 994, and time played grows by exactly
        // those 2 seconds.
        Assert.Equal("994 HP", Play.Text("Interface_EnemyHealth"));
        Assert.Equal(played + TimeSpan.FromSeconds(2), TapGame.toe.stats.timePlayed);
    }

    [Fact]
    public void ABossLeftAliveForThirtySecondsFails()
    {
        TapGame game = Play.NewGame();
        HelperCreature helper = TapGame.toe.player.creatures[0];
        helper.isActive = true;
        // From index 8, killing the 1-HP enemy moves on to the boss at index 9, whose million hit
        // points outlast the timer.
        TapGame.toe.currentLevel.currentCreature = 8;
        TapGame.toe.currentLevel.creatures[9].HitPoints = 1000000;
        Play.Enemy(1);
        game.TapScreen();
        Assert.True(game.bossTimerPanel.activeSelf);

        Engine.Advance(29);
        Assert.Equal(0, TapGame.toe.stats.BossFails);
        // The boss limit falls between 29 and 31 seconds. The fail kills the active helper and
        // drops back to stage 1 with the count at 1 of 10.
        Engine.Advance(2);

        Assert.False(game.bossTimerPanel.activeSelf);
        Assert.Equal(1, TapGame.toe.stats.BossFails);
        Assert.True(helper.isDead);
        Assert.Equal("1", Play.Text("Interface_StageNumber"));
        Assert.Equal("1 of 10", Play.Text("Interface_Enemies"));
    }

    [Fact]
    public void AnOfflineBonusIsPaidOnce()
    {
        Play.NewGame();
        // The save is written an hour in the past before the restart, so the loaded game sees an
        // hour offline and pays 100 gold once; the second collect adds nothing.
        TapGame.toe.lastAwake = DateTime.Now.AddMinutes(-60);
        TapGame.toe.SaveData();
        TapGame game = Play.Restart();

        game.CollectBonus();
        Assert.Equal("100<size=\"30\">g</size>", Play.Text("Interface/CoinRewardText"));
        game.CollectBonus();
        Assert.Equal(100, TapGame.toe.player.assets.Gold);
    }

    [Fact]
    public void AWatchedVideoPaysAndADeclinedOneDoesNot()
    {
        TapGame game = Play.NewGame();
        // Setting lastPrompted to DateTime.MinValue puts the last prompt far enough back that the
        // offer is due; RuleTests brackets the wait.
        TapGame.toe.videoRewards.lastPrompted = DateTime.MinValue;
        game.OfferVideoReward();
        Assert.True(game.videoPanel.activeSelf);
        Assert.Contains("128 gold", Play.Text("VideoRewardPanel/RewardText"));

        game.VideoReward(true);
        game.CollectVideoReward();
        // Collecting twice still pays 128 gold only once.
        game.CollectVideoReward();
        Assert.False(game.videoPanel.activeSelf);
        Assert.Equal(128, TapGame.toe.player.assets.Gold);

        TapGame.toe.videoRewards.lastPrompted = DateTime.MinValue;
        game.OfferVideoReward();
        // A declined video leaves lastWatched false and pays nothing, even when collection is
        // tried.
        game.VideoReward(false);
        game.CollectVideoReward();
        Assert.False(game.videoPanel.activeSelf);
        Assert.False(TapGame.toe.videoRewards.lastWatched);
        Assert.Equal(128, TapGame.toe.player.assets.Gold);
    }

    [Fact]
    public void APromoCodePaysOnce()
    {
        TapGame game = Play.NewGame();
        game.ShowPromo();
        game.promoCode.text = "pitythefool";
        game.SubmitPromoCode();
        // Promo results appear on DPSCounter01, and the gold arrives through CollectVideoReward.
        // Reusing the code shows "Used Code", an empty code shows "Invalid Code", and neither
        // pays.
        Assert.Equal("+10000GOLD", Play.Text("DPSCounter01"));
        game.CollectVideoReward();
        Assert.Equal(10000, TapGame.toe.player.assets.Gold);

        game.SubmitPromoCode();
        Assert.Equal("Used Code", Play.Text("DPSCounter01"));
        game.promoCode.text = string.Empty;
        game.SubmitPromoCode();
        Assert.Equal("Invalid Code", Play.Text("DPSCounter01"));
        game.CollectVideoReward();
        Assert.Equal(10000, TapGame.toe.player.assets.Gold);
    }

    [Fact]
    public void TheTutorialRunsThroughAndTheIntroStaysSeen()
    {
        TapGame game = Play.NewGame();
        game.ThanksTutorial();
        // Each tutorial step gets 3 seconds for its panel change; the enemy stays hidden until the
        // last step.
        Engine.Advance(3);
        Assert.False(game.welcomePanel.activeSelf);
        Assert.True(game.tutorialPanelOne.activeSelf);
        Assert.False(game.enemyStaticObject.activeSelf);

        game.ThanksTutorialTwo();
        Engine.Advance(3);
        Assert.False(game.tutorialPanelOne.activeSelf);
        Assert.True(game.tutorialPanelTwo.activeSelf);

        game.ThanksTutorialDone();
        Engine.Advance(3);
        Assert.False(game.tutorialPanelTwo.activeSelf);
        Assert.True(game.enemyStaticObject.activeSelf);

        // After a restart the intro no longer shows, but ShowThanks reopens it and hides the enemy
        // again.
        game = Play.Restart();
        Assert.False(game.welcomePanel.activeSelf);
        game.ShowThanks();
        Assert.True(game.welcomePanel.activeSelf);
        Assert.False(game.enemyStaticObject.activeSelf);
    }

    [Fact]
    public void SettingsToggleTheMusicAndSound()
    {
        TapGame game = Play.NewGame();
        Navigation navigation = Play.Script<Navigation>();
        game.ToggleSettings();
        Assert.True(game.settingsPanel.activeSelf);
        Assert.False(game.enemyAnimatedObject.activeSelf);

        Assert.True(TapGame.music.isPlaying);
        // Music relabels the Text it is given, so each call flips both playback and the label.
        navigation.Music(game.Interface_MusicText);
        Assert.False(TapGame.music.isPlaying);
        Assert.Equal("Music: Off", Play.Text("Interface_MusicText"));
        navigation.Music(game.Interface_MusicText);
        Assert.True(TapGame.music.isPlaying);
        Assert.Equal("Music: On", Play.Text("Interface_MusicText"));

        navigation.SFX(game.Interface_SFXText);
        Assert.False(TapGame.toe.settings.sfx);
        Assert.Equal("Sound: Off", Play.Text("Interface_SFXText"));

        game.ToggleSettings();
        Assert.False(game.settingsPanel.activeSelf);
        Assert.True(game.enemyAnimatedObject.activeSelf);
    }

    [Fact]
    public void MusicSwitchedOffStaysOffAfterARestart()
    {
        TapGame game = Play.NewGame();
        Play.Script<Navigation>().Music(game.Interface_MusicText);
        TapGame.toe.SaveData();
        Play.Restart();
        Assert.False(TapGame.music.isPlaying);
        Assert.Equal("Music: Off", Play.Text("Interface_MusicText"));
    }

    [Fact]
    public void ChosenLanguageRelabelsTheScreen()
    {
        TapGame game = Play.NewGame();
        try
        {
            game.ChooseLanguage("fr-FR");
            Assert.Equal("NIVEAU", Play.Text("Interface_StageName"));
            Assert.Equal("fr-FR", TapGame.toe.settings.language);
        }
        finally
        {
            game.ChooseLanguage("en-US");
        }
        Assert.Equal("STAGE", Play.Text("Interface_StageName"));
    }

    [Fact]
    public void ASpecialPowerHitsAfterTwoSecondsThenCoolsDown()
    {
        TapGame game = Play.NewGame();
        // Index 2 is SuperBlow in the Scenes.Abilities order.
        TapGame.toe.player.abilities[2].Level = 1;
        Creature enemy = Play.Enemy(25000);
        game.SpecialPower(1);
        Engine.Advance(1);
        Assert.Equal(25000, enemy.HitPoints);
        Engine.Advance(1.5);
        // The hit lands between 1 and 2.5 seconds after use, taking 10000 from 25000. The cooldown
        // label then begins with "29:".
        Assert.Equal(15000, enemy.HitPoints);
        Assert.StartsWith("29:", game.SpecialPower1.GetComponentInChildren<Text>().text);

        game.SpecialPower(1);
        // A second use during the cooldown does no damage.
        Engine.Advance(3);
        Assert.Equal(15000, enemy.HitPoints);
    }

    [Fact]
    public void BeatingStage400StartsANewRun()
    {
        TapGame game = Play.NewGame();
        TapGame.toe.currentLevel.levelNumber = 400;
        TapGame.toe.currentLevel.currentCreature = 9;
        TapGame.toe.player.assets.Gold = 5000;
        Play.Enemy(1);
        // Killing the last boss of stage 400 shows the congrats panel, counts a completion, zeroes
        // the gold and restarts below stage 400.
        game.TapScreen();

        Assert.True(game.congratsPanel.activeSelf);
        Assert.False(game.enemyStaticObject.activeSelf);
        Assert.Equal(1, TapGame.toe.stats.CompleteCount);
        Assert.Equal(0, TapGame.toe.player.assets.Gold);
        Assert.True(TapGame.toe.currentLevel.levelNumber < 400);

        game.RebootGame();
        // RebootGame sets the button image's alpha to 0 at once; the panel only hides after the
        // 3-second advance.
        Assert.Equal(0, game.congratsPanel.GetComponentInChildren<Button>().GetComponent<Image>().color.a);
        Engine.Advance(3);
        Assert.False(game.congratsPanel.activeSelf);
        Assert.True(game.enemyStaticObject.activeSelf);
    }
}
