/*
 * Tests the save kept in PlayerPrefs under "GameSave". A new game writes it at once, and after a
 * boss kill and a helper level, a restart reloads the stage, gold and levels. Data serialized from
 * another type is rejected.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game state is static (TapGame.toe, PlayerPrefs), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void ProgressIsSavedAndLoadsBackAfterARestart()
    {
        TapGame game = Play.NewGame();
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("GameSave"));
        TapGame.toe.currentLevel.currentCreature = 9;
        TapGame.toe.player.creatures[1].Level = 3;
        Play.Enemy(1);
        game.TapScreen();
        long gold = TapGame.toe.player.assets.Gold;

        Play.Restart();

        Assert.Equal("2", Play.Text("Interface_StageNumber"));
        Assert.Equal(gold, TapGame.toe.player.assets.Gold);
        Assert.Equal(new[] { 0, 3 }, TapGame.toe.player.creatures.Take(2).Select(c => c.Level));
        Assert.Equal(39, TapGame.toe.player.creatures.Count);

        // A serialized Version is not a save, so loading it throws SerializationException.
        string other = TapsOfEradine.ObjectToString(new System.Version(1, 2));
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => TapsOfEradine.StringToObject(other));
    }
}
