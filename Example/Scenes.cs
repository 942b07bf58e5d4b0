/*
 * Builds the game's scenes in code. Register maps each scene name to a builder that Engine runs
 * when that scene loads. The builders create named objects, so that GameObject.Find and the
 * scripts can locate them, and attach each scene's script, usually with Navigation. They also fill
 * TapGame's public fields that a scene file would otherwise set. Panel fills TapGame's Text fields
 * by reflection, and Scene<T> gives the common object with its script and Navigation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for the game's scene files: registers, for each scene, a builder that makes its
/// objects and scripts.
/// </summary>
public static class Scenes
{
    /// <summary>The abilities that Ability.Initialise makes, in its order.</summary>
    static readonly string[] Abilities = { "CosmoUpgrade", "FreaUpgrade", "SuperBlow", "Shocker", "Seven", "DoubleTeam", "BigChopper", "GoldenShower" };

    public static void Register()
    {
        Engine.Scenes["Loader"] = () =>
        {
            GameObject music = new GameObject("Music");
            // The scene's music plays on awake.
            music.AddComponent<AudioSource>().Play();
            music.AddComponent<DontDestroyOnLoad>();
            // The tests expect this scene to end on TapScreenVolcano once the clock has run.
            new GameObject("Loader").AddComponent<LoaderScene>();
        };
        Engine.Scenes["LoadingPanel"] = () => new GameObject("Loading").AddComponent<Loader>();
        Engine.Scenes["TapScreenVolcano"] = () =>
        {
            GameObject game = new GameObject("TapGame");
            TapGame tapGame = game.AddComponent<TapGame>();
            game.AddComponent<Navigation>();
            tapGame.dpsCounters = new List<GameObject>();
            // Twenty counters named with two digits, DPSCounter00 to DPSCounter19; the tests read
            // DPSCounter01's text for promo messages.
            for (int i = 0; i < 20; i++)
            {
                tapGame.dpsCounters.Add(new GameObject("DPSCounter" + i.ToString("00")));
            }
            // The panels hold their texts, so hiding a panel hides them too.
            tapGame.welcomePanel = Panel(tapGame, "welcomePanel", "Interface_Welcome_");
            tapGame.tutorialPanelOne = Panel(tapGame, "tutorialPanelOne", "Interface_Tutorial_");
            tapGame.tutorialPanelTwo = Panel(tapGame, "tutorialPanelTwo", "Interface_Tutorial2_");
            tapGame.videoPanel = new GameObject("VideoRewardPanel");
            GameObject particles = new GameObject("Particles");
            particles.AddComponent<ParticleSystem>();
            particles.AddComponent<ParticleSortLayerScript>();
        };
        Engine.Scenes["CreaturesScene"] = () => Scene<CreaturesScene>("CreaturesScene");
        Engine.Scenes["PlayerUpgrades"] = () =>
        {
            // Ability i sits under PlayerUpgrade i, giving paths such as
            // "PlayerUpgrade00/CosmoUpgrade" and "PlayerUpgrade02/SuperBlow" that the screen tests
            // find by name.
            for (int i = 0; i < Abilities.Length; i++)
            {
                GameObject upgrade = new GameObject(Abilities[i]);
                upgrade.transform.SetParent(new GameObject("PlayerUpgrade" + i.ToString("00")).transform, false);
                upgrade.AddComponent<PlayerUpgrade>();
            }
            new GameObject("Navigation").AddComponent<Navigation>();
        };
        // This scene's object carries RewardPosterPanel as well as its script and Navigation.
        Engine.Scenes["RewardsScene"] = () => Scene<RewardScene>("RewardsScene").AddComponent<RewardPosterPanel>();
        Engine.Scenes["RewardGallery"] = () => Scene<RewardGalleryScene>("RewardGallery");
        Engine.Scenes["GameStatistics"] = () => Scene<GameStatistics>("GameStatistics");
        Engine.Scenes["AchievementsScene"] = () => Scene<AchievementsScene>("AchievementsScene");
        Engine.Scenes["UnlockedScenes"] = () => new GameObject("Navigation").AddComponent<Navigation>();
    }

    /// <summary>A panel with a child Text for each of TapGame's Text fields named with the prefix.</summary>
    static GameObject Panel(TapGame tapGame, string name, string prefix)
    {
        GameObject panel = new GameObject(name);
        // The prefix match is exact, so "Interface_Tutorial_" does not take
        // "Interface_Tutorial2_..." fields, because the 2 comes before the underscore. Each field
        // gets a child named after it, which makes the path panel/fieldName.
        foreach (FieldInfo field in typeof(TapGame).GetFields().Where(f => f.Name.StartsWith(prefix)))
        {
            GameObject text = new GameObject(field.Name);
            text.transform.SetParent(panel.transform, false);
            // The new Text is stored in TapGame's field, so the script writes to the same
            // component the screen dump prints.
            field.SetValue(tapGame, text.AddComponent<Text>());
        }
        return panel;
    }

    /// <summary>An object carrying the scene's script and Navigation.</summary>
    static GameObject Scene<T>(string name) where T : Component
    {
        // The object takes the scene's name, so tests and Find calls can reach it by that name.
        GameObject scene = new GameObject(name);
        scene.AddComponent<T>();
        scene.AddComponent<Navigation>();
        return scene;
    }
}
