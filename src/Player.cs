/*
 * Serializable data for the player: identity, helpers, assets, abilities and damage values, run
 * and lifetime statistics, and special powers with their multipliers and cost. Statistics routes
 * its counters through setters that compare the stored value with the new one. When the value
 * grows and TapGame.toe exists, the setter calls the matching achievements method before storing
 * the value. Counters should therefore be changed through these properties so that achievement
 * progress keeps pace with them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Xml.Serialization;
using UnityEngine.SocialPlatforms;

using UnityEngine.Advertisements;



[Serializable]
public class Player
{
    public string playerName { get; set; }
    public System.Guid playerId { get; set; }
    public List<HelperCreature> creatures { get; set; }
    public Assets assets { get; set; }
    public List<Ability> abilities { get; set; }
    
    public long tapDamage { get; set; }
    public long creatureDamage { get; set; }
    public double criticalHitChance { get; set; }

    /// <summary>
    /// Returns 9 for every player, whatever its state.
    /// </summary>
    internal int CalculateNumberOfEnemies()
    {
        return 9;
    }
}


[Serializable]
public class Statistics
{
    public long CompleteCount { get; set; }

    private long _taps { get; set; }
    /// <summary>
    /// Each rising assignment makes one IncreaseInTaps call however large the step, so going from 5
    /// to 8 counts as one call. Equal or lower values are stored silently, and nothing is reported
    /// while TapGame.toe is null.
    /// </summary>
    public long Taps { get { return _taps; } 
        set {
            if (_taps < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseInTaps();
            }
            _taps = value;
                
        } }
    private long _mk { get; set; }
    /// <summary>
    /// Same rule as Taps, reporting each rise to IncreaseInMonsterKills.
    /// </summary>
    public long MonstersKills { get {
            return _mk;
        }
        set {
            if (_mk < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseInMonsterKills();
            }
            _mk = value;
                } }
    

    private long _bossKills { get; set; }
    /// <summary>
    /// Same rule, reporting to IncreaseInBossKills.
    /// </summary>
    public long BossKills { get {
            return _bossKills;
        }
        set {
            if (_bossKills < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseInBossKills();
            }
            _bossKills = value;
                } }

    private long _bossFails { get; set; }
    /// <summary>
    /// Same rule, reporting to IncreaseInBossFails.
    /// </summary>
    public long BossFails { get
        {
            return _bossFails;
        }
        set {
            if (_bossFails < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseInBossFails();
            }
            _bossFails = value;
                }
    }
    private long _critHits { get; set; }
    /// <summary>
    /// Same rule, reporting to IncreaseCriticalHits.
    /// </summary>
    public long CriticalHits { get
        {
            return _critHits;
        }
        set {
            if (_critHits < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseCriticalHits();
            }
            _critHits = value;
                }
    }
    private long _galleries { get; set;}
    /// <summary>
    /// Same rule, reporting to IncreaseGalleries.
    /// </summary>
    public long GalleriesUnlocked { get
        {
            return _galleries;
        }
        set {
            if (_galleries < value && TapGame.toe != null)
            {
                TapGame.toe.achievements.IncreaseGalleries();
            }
            _galleries = value;
        }
    }

    private long _artwork { get; set; }

    /// <summary>
    /// Same rule, reporting to IncreaseArtwork.
    /// </summary>
    public long ArtworkUnlocked { get {
            return _artwork;
        }
        set {
            if(_artwork < value && TapGame.toe != null)
            {
               TapGame.toe.achievements.IncreaseArtwork();
            }
            _artwork = value;
        } }

    /// <summary>
    /// Unlike the counters above, this one reports no achievement progress.
    /// </summary>
    public long SecretArtworkUnlocked { get; set; }

    public TimeSpan currentRun { get; set; }
    public DateTime currentRunStart { get; set; }
    public TimeSpan timePlayed { get; set; }
    public DateTime installDate { get; set; }
}


[Serializable]
public class SpecialPower
{
    public string PowerName { get; set; }

    public double DPSMultiplier { get; set; }

    public double PlayerDPSMultiplier { get; set; }

    public double TeamDPSMultiplier { get; set; }

    public double GoldMultiplier { get; set; }

    public long UpgradeCost { get; set; }

    public bool isActive { get; set; }

    /// <summary>
    /// Returns a new empty list for any name, null included.
    /// </summary>
    internal static List<SpecialPower> GetPowersForCreature(string HelperName)
    {
        return new List<SpecialPower>();
    }
}
