using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>Plays the game as the example does: through Example's scenes, the scripts and the clock.</summary>
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    /// <summary>A clean save, then the first scene, which leads to the battle screen.</summary>
    public static TapGame NewGame()
    {
        PlayerPrefs.DeleteAll();
        TapGame.toe = null;
        return Restart();
    }

    /// <summary>The first scene again, with the save as it is.</summary>
    public static TapGame Restart()
    {
        TapGame.toe = null;
        Load("Loader");
        return Script<TapGame>();
    }

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Advance(0.1);
    }

    public static T Script<T>() where T : Component
    {
        return (T)Object.FindObjectOfType(typeof(T));
    }

    public static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<Text>().text;
    }

    public static void Click(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>Leaves the creature being fought with the hit points given.</summary>
    public static Creature Enemy(long hitPoints)
    {
        Creature enemy = TapGame.toe.currentLevel.creatures[TapGame.toe.currentLevel.currentCreature];
        enemy.HitPoints = hitPoints;
        return enemy;
    }
}
