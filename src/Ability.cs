/*
 * Models the player's upgradeable abilities. Initialise builds the fixed starting list. LevelUp
 * raises one entry's level and compounds its price and damage. Static helpers read the player's
 * list through TapGame.toe. Tap damage is the CosmoUpgrade DPS, plus the FreaUpgrade DPS once that
 * entry is active. Code here and in Creature reads the list by position, so CosmoUpgrade must stay
 * at index 0 and FreaUpgrade at index 1.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class Ability
{
    public string Name { get; set; }
    public string Description { get; set; }
    public int Level { get; set; }
    public int LevelMax { get; set; }
    public long DPS { get; set; }
    public double RepeatFactor { get; set; }
    public double RepeatTime { get; set; }
    public bool isActive { get; set; }
    public long GoldPrice { get; set; }
    public bool isVisible { get; set; }
    public double DPSMultiplier { get; set; }
    public double PlayerDPSMultiplier { get; set; }
    public double TeamDPSMultiplier { get; set; }
    public double GoldMultiplier { get; set; }
    public int AtGameLevel { get; set; }
    public int AtPlayerLevel { get; set; }
    public TimeSpan cooldownPeriod { get; set; }
    public DateTime activeCooldown { get; set; }

    /// <summary>
    /// Does nothing once Level reaches LevelMax. Otherwise it marks the ability active, increments
    /// Level, then recomputes GoldPrice and DPS from their current values, so each call compounds.
    /// Example for CosmoUpgrade: GoldPrice goes from 50 to 71 (71.5 truncated) and DPS from 2 to 3
    /// (3.22 truncated).
    /// </summary>
    public void LevelUp()
    {
        if (this.Level < this.LevelMax)
        {
            this.isActive = true;
            this.Level++;
            this.GoldPrice = this.goldPrice();

            this.DPS = this.nextDPS();

            // Only CosmoUpgrade reveals other abilities: each one whose AtPlayerLevel is at or
            // below the new Level becomes visible. For example, reaching level 10 reveals
            // SuperBlow. Visibility is never cleared here.
            if (this.Name == "CosmoUpgrade")
            {
                foreach (var item in TapGame.toe.player.abilities.FindAll(t => t.AtPlayerLevel <= this.Level))
                    item.isVisible = true;
            }
        }
    }

    /// <summary>
    /// The growth rate shrinks as DPS grows: below 10 ×1.61, below 100 ×1.41, below 1000 ×1.22,
    /// otherwise ×1.17, each truncated. Example: 10 becomes 14 and 1000 becomes 1170; a DPS of 0
    /// stays 0.
    /// </summary>
    private long nextDPS()
    {
        if (this.DPS < 10)
            return (Int64)(this.DPS * 1.61);

        if (this.DPS < 100)
            return (Int64)(this.DPS * 1.41);

        if (this.DPS < 1000)
            return (Int64)(this.DPS * 1.22);

        return (Int64)(this.DPS * 1.17);
    }
    private long goldPrice()
    {
        return (Int64)(GoldPrice * 1.43);
    }

    /// <summary>
    /// Builds a new list on each call, in a fixed order that isFreaVisible and Creature's boss
    /// hit-point code index into. Each Description holds a {0} placeholder for a formatted value.
    /// </summary>
    internal static List<Ability> Initialise()
    {
        List<Ability> returnVal = new List<Ability>();

        returnVal.Add(new Ability() { Name = "CosmoUpgrade", Description = "DMG: {0}", DPS = 2, Level = 0, isActive = false, isVisible = true, GoldPrice = 50, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, LevelMax = 50 });
        returnVal.Add(new Ability() { Name = "FreaUpgrade", Description = "DMG: {0}", DPS = 10, Level = 0, isActive = false, isVisible = false, GoldPrice = 80, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 5, AtGameLevel = 5, LevelMax = 50 });
        returnVal.Add(new Ability() { Name = "SuperBlow", Description = "Deals a massive blow for {0}x damage", DPS = 10000, Level = 0, isActive = false, isVisible = false, GoldPrice = 1000, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 10, AtGameLevel = 10, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue, RepeatFactor = 1.00, RepeatTime = 1.00 });
        returnVal.Add(new Ability() { Name = "Shocker", Description = "Frea shocks enemies for {0} dmg/sec", DPS = 5000, Level = 0, isActive = false, isVisible = false, GoldPrice = 3000, DPSMultiplier = 40, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 20, AtGameLevel = 20, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue });
        returnVal.Add(new Ability() { Name = "Seven", Description = "Increase the chance of a crit hit by {0}%", DPS = 2, Level = 0, isActive = false, isVisible = false, GoldPrice = 10000, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 30, AtGameLevel = 30, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue });
        returnVal.Add(new Ability() { Name = "DoubleTeam", Description = "Creatures in your party attach {0}% faster", DPS = 2, Level = 0, isActive = false, isVisible = false, GoldPrice = 50000, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 40, AtGameLevel = 40, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue });
        returnVal.Add(new Ability() { Name = "BigChopper", Description = "Tap damage increases by {0}%", DPS = 2, Level = 0, isActive = false, isVisible = false, GoldPrice = 250000, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 50, AtGameLevel = 50, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue });
        returnVal.Add(new Ability() { Name = "GoldenShower", Description = "You are showered in gold at {0}% extra", DPS = 2, Level = 0, isActive = false, isVisible = false, GoldPrice = 1000000, DPSMultiplier = 0, GoldMultiplier = 0, PlayerDPSMultiplier = 0, TeamDPSMultiplier = 0, AtPlayerLevel = 50, AtGameLevel = 50, LevelMax = 10, cooldownPeriod = new TimeSpan(0, 30, 0), activeCooldown = DateTime.MinValue });

        return returnVal;
    }

    internal long GetRewardMultiplier()
    {
        // GoldPrice times 1.61, truncated; a GoldPrice of 50 gives 80.
        return (Int64)(GoldPrice * 1.61);
    }

    internal static bool isFreaVisible()
    {
        // Index 1 is FreaUpgrade in Initialise's order; returns true once it has been levelled at
        // least once.
        return TapGame.toe.player.abilities[1].Level > 0;
    }

    /// <summary>
    /// Both entries must exist, because Find returns null on no match and the property access would
    /// then throw. Example: Cosmo DPS 3 with an active Frea DPS 14 gives 17; with Frea inactive it
    /// gives 3.
    /// </summary>
    internal static Int64 CalculateTapDamage(List<Ability> abilities)
    {
        Int64 returnVal = 0;
        if (abilities.Find(t => t.Name == "FreaUpgrade").isActive)
        {
            returnVal += abilities.Find(t => t.Name == "FreaUpgrade").DPS;
        }
        returnVal += abilities.Find(t => t.Name == "CosmoUpgrade").DPS;


        return returnVal;
    }
}
