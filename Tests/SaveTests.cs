using System.Linq;
using UnityEngine;
using Xunit;

// The game state is static (TapGame.toe, PlayerPrefs), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
    [Fact]
    public void NewGameIsSavedAndLoadsBack()
    {
        PlayerPrefs.DeleteAll();
        TapGame.toe = null;
        TapsOfEradine first = TapsOfEradine.LoadSavedData();
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("GameSave"));

        TapsOfEradine second = TapsOfEradine.LoadSavedData();
        Assert.Equal(1, second.currentLevel.levelNumber);
        Assert.Equal(first.player.assets.Gold, second.player.assets.Gold);
        Assert.Equal(first.player.creatures.Select(c => c.Name), second.player.creatures.Select(c => c.Name));
    }
}
