/*
 * Defines the helper creatures and when they unlock. Initialise builds the starting roster, and
 * NextLevel turns entries on as the game level rises, using each creature's AtGameLevel.
 * ImageNameFromName supplies the image file name that Creature uses for chibi art. NextLevel works
 * on the shared list at TapGame.toe.player.creatures, so that player and list must exist before it
 * runs. Each Name is also the key passed to SpecialPower.GetPowersForCreature.
 */
using System;
using System.Collections.Generic;

[Serializable]
public partial class HelperCreature
{
    /// <summary>
    /// Look-ahead in game levels: a creature is shown this many levels before it becomes active.
    /// </summary>
    public const int VisibleWithin = 10;

    /// <summary>
    /// Also the key for powers and for the chibi image path.
    /// </summary>
    public string Name { get; set; }
    public int Level { get; set; }
    public Int64 DPS { get; set; }
    /// <summary>
    /// Set by NextLevel once the game level reaches AtGameLevel.
    /// </summary>
    public bool isActive { get; set; }
    public Int64 GoldPrice { get; set; }
    /// <summary>
    /// Set by NextLevel up to VisibleWithin levels early; Initialise sets it only for Raptor.
    /// </summary>
    public bool isVisible { get; set; }
    public bool isDead { get; set; }
    public Int64 LevelUpCost { get; set; }
    public Int64 LevelUpDPS { get; set; }
    public int AtGameLevel { get; set; }
    /// <summary>
    /// Filled from SpecialPower.GetPowersForCreature with the creature's Name when the roster is
    /// built.
    /// </summary>
    public List<SpecialPower> powers { get; set; }

    /// <summary>
    /// Only ever sets flags to true, so a lower Level turns nothing off and repeated calls change
    /// nothing further. Example at Level 15: Raptor (AtGameLevel 10) becomes active, Dragon (20)
    /// becomes visible because 20 - 10 &lt;= 15, and Scorpion (30) stays hidden.
    /// </summary>
    internal static void NextLevel(int Level)
    {
        foreach (var item in TapGame.toe.player.creatures.FindAll(t => t.AtGameLevel <= Level))
        {
            item.isActive = true;
        }
        // Shows creatures with AtGameLevel up to Level + 10; at Level 0 that is only Raptor, which
        // Initialise already marks visible.
        foreach (var item in TapGame.toe.player.creatures.FindAll(t => t.AtGameLevel - VisibleWithin <= Level))
        {
            item.isVisible = true;
        }
    }

    /// <summary>
    /// Builds a new list on each call with 39 entries, one every 10 game levels from 10 to 390. All
    /// start at Level 0 and inactive. Fields absent from an initializer, such as isDead, keep their
    /// defaults.
    /// </summary>
    internal static List<HelperCreature> Initialise()
    {
        List<HelperCreature> helperCreatures = new List<HelperCreature>();

        // Raptor has no GoldPrice set, so it stays 0, and it is the only entry visible from the
        // start.
        helperCreatures.Add(new HelperCreature() { Name = "Raptor", Level = 0, DPS = (Int64)3, isActive = false, LevelUpCost = (Int64)100, LevelUpDPS = (Int64)8, isVisible = true, powers = SpecialPower.GetPowersForCreature("Raptor"), AtGameLevel = 10});
        helperCreatures.Add(new HelperCreature() { Name = "Dragon", Level = 0, DPS = (Int64)20, isActive = false, GoldPrice = (Int64)500, LevelUpCost = (Int64)500, LevelUpDPS = (Int64)25, isVisible = false, powers = SpecialPower.GetPowersForCreature("Dragon"), AtGameLevel = 20 });
        helperCreatures.Add(new HelperCreature() { Name = "Scorpion", Level = 0, DPS = (Int64)100, isActive = false, GoldPrice = (Int64)1000, LevelUpCost = (Int64)1000, LevelUpDPS = (Int64)120, isVisible = false, powers = SpecialPower.GetPowersForCreature("Scorpion"), AtGameLevel = 30 });
        helperCreatures.Add(new HelperCreature() { Name = "Tiger", Level = 0, DPS = (Int64)160, isActive = false, GoldPrice = (Int64)1200, LevelUpCost = (Int64)1200, LevelUpDPS = (Int64)185, isVisible = false, powers = SpecialPower.GetPowersForCreature("Tiger"), AtGameLevel = 40 });
        helperCreatures.Add(new HelperCreature() { Name = "Snowfox", Level = 0, DPS = (Int64)235, isActive = false, GoldPrice = (Int64)1800, LevelUpCost = (Int64)2000, LevelUpDPS = (Int64)245, isVisible = false, powers = SpecialPower.GetPowersForCreature("Snowfox"), AtGameLevel = 50 });
        helperCreatures.Add(new HelperCreature() { Name = "Turtle", Level = 0, DPS = (Int64)375, isActive = false, GoldPrice = (Int64)3000, LevelUpCost = (Int64)3200, LevelUpDPS = (Int64)385, isVisible = false, powers = SpecialPower.GetPowersForCreature("Turtle"), AtGameLevel = 60 });
        helperCreatures.Add(new HelperCreature() { Name = "Unicorn", Level = 0, DPS = (Int64)525, isActive = false, GoldPrice = (Int64)5000, LevelUpCost = (Int64)5000, LevelUpDPS = (Int64)525, isVisible = false, powers = SpecialPower.GetPowersForCreature("Unicorn"), AtGameLevel = 70 });
        helperCreatures.Add(new HelperCreature() { Name = "Flowergirl", Level = 0, DPS = (Int64)1235, isActive = false, GoldPrice = (Int64)8250, LevelUpCost = (Int64)8500, LevelUpDPS = (Int64)1350, isVisible = false, powers = SpecialPower.GetPowersForCreature("Flowergirl"), AtGameLevel = 80 });
        helperCreatures.Add(new HelperCreature() { Name = "Seahorse", Level = 0, DPS = (Int64)2200, isActive = false, GoldPrice = (Int64)12000, LevelUpCost = (Int64)13000, LevelUpDPS = (Int64)2350, isVisible = false, powers = SpecialPower.GetPowersForCreature("Seahorse"), AtGameLevel = 90 });
        helperCreatures.Add(new HelperCreature() { Name = "Robot", Level = 0, DPS = (Int64)7000, isActive = false, GoldPrice = (Int64)50000, LevelUpCost = (Int64)60000, LevelUpDPS = (Int64)10000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Robot"), AtGameLevel = 100 });
        helperCreatures.Add(new HelperCreature() { Name = "Orca", Level = 0, DPS = (Int64)22000, isActive = false, GoldPrice = (Int64)75000, LevelUpCost = (Int64)100000, LevelUpDPS = (Int64)25000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Orca"), AtGameLevel = 110 });
        helperCreatures.Add(new HelperCreature() { Name = "Icecream", Level = 0, DPS = (Int64)50000, isActive = false, GoldPrice = (Int64)150000, LevelUpCost = (Int64)178000, LevelUpDPS = (Int64)60000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Icecream"), AtGameLevel = 120 });
        // Panda's GoldPrice and LevelUpCost are lower than Icecream's just before it, so the costs
        // in this table do not rise strictly in order.
        helperCreatures.Add(new HelperCreature() { Name = "Panda", Level = 0, DPS = (Int64)78000, isActive = false, GoldPrice = (Int64)76000, LevelUpCost = (Int64)88000, LevelUpDPS = (Int64)88000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Panda"), AtGameLevel = 130 });
        helperCreatures.Add(new HelperCreature() { Name = "Rabbit", Level = 0, DPS = (Int64)110000, isActive = false, GoldPrice = (Int64)230000, LevelUpCost = (Int64)143000, LevelUpDPS = (Int64)25000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Rabbit"), AtGameLevel = 140 });
        // From Gecko through Penguin, each entry shares the same DPS, GoldPrice, LevelUpCost and
        // LevelUpDPS, and differs only in Name and AtGameLevel.
        helperCreatures.Add(new HelperCreature() { Name = "Gecko", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Gecko"), AtGameLevel = 150 });
        helperCreatures.Add(new HelperCreature() { Name = "Monkey", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Monkey"), AtGameLevel = 160 });
        helperCreatures.Add(new HelperCreature() { Name = "Dragonfly", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Dragonfly"), AtGameLevel = 170 });
        helperCreatures.Add(new HelperCreature() { Name = "Gingerbread", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Gingerbread"), AtGameLevel = 180 });
        helperCreatures.Add(new HelperCreature() { Name = "Bee", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Bee"), AtGameLevel = 190 });
        // Names with spaces, such as this one and Asian Dragon, are passed as written; Creature's
        // zone lookup removes spaces before matching.
        helperCreatures.Add(new HelperCreature() { Name = "Light Mantis", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Light Mantis"), AtGameLevel = 200 });
        helperCreatures.Add(new HelperCreature() { Name = "Bat", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Bat"), AtGameLevel = 210 });
        helperCreatures.Add(new HelperCreature() { Name = "Angel", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Angel"), AtGameLevel = 220 });
        helperCreatures.Add(new HelperCreature() { Name = "Chicken", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Chicken"), AtGameLevel = 230 });
        helperCreatures.Add(new HelperCreature() { Name = "Mammoth", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Mammoth"), AtGameLevel = 240 });
        helperCreatures.Add(new HelperCreature() { Name = "Devil", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Devil"), AtGameLevel = 250 });
        helperCreatures.Add(new HelperCreature() { Name = "Frog", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Frog"), AtGameLevel = 260 });
        helperCreatures.Add(new HelperCreature() { Name = "Fairy", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Fairy"), AtGameLevel = 270 });
        helperCreatures.Add(new HelperCreature() { Name = "Squirrel", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Squirrel"), AtGameLevel = 280 });
        helperCreatures.Add(new HelperCreature() { Name = "Monster", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Monster"), AtGameLevel = 290 });
        helperCreatures.Add(new HelperCreature() { Name = "Deer", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Deer"), AtGameLevel = 300 });
        helperCreatures.Add(new HelperCreature() { Name = "Asian Dragon", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Asian Dragon"), AtGameLevel = 310 });
        helperCreatures.Add(new HelperCreature() { Name = "Ferret", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Ferret"), AtGameLevel = 320 });
        helperCreatures.Add(new HelperCreature() { Name = "Squid", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Squid"), AtGameLevel = 330 });
        helperCreatures.Add(new HelperCreature() { Name = "Sheep", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Sheep"), AtGameLevel = 340 });
        helperCreatures.Add(new HelperCreature() { Name = "Gryffin", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Gryffin"), AtGameLevel = 350 });
        helperCreatures.Add(new HelperCreature() { Name = "Giraffe", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Giraffe"), AtGameLevel = 360 });
        helperCreatures.Add(new HelperCreature() { Name = "Bear", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Bear"), AtGameLevel = 370 });
        helperCreatures.Add(new HelperCreature() { Name = "Angler", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Angler"), AtGameLevel = 380 });
        helperCreatures.Add(new HelperCreature() { Name = "Penguin", Level = 0, DPS = (Int64)320000, isActive = false, GoldPrice = (Int64)500000, LevelUpCost = (Int64)545000, LevelUpDPS = (Int64)390000, isVisible = false, powers = SpecialPower.GetPowersForCreature("Penguin"), AtGameLevel = 390 });
        return helperCreatures;
    }




    /// <summary>
    /// The switch has only a default case, so each name comes back unchanged. For example, Raptor
    /// becomes GUI/Chibis/Raptor in Creature.GetImageLocationByName, and any name-specific image
    /// would need its own case label ahead of default.
    /// </summary>
    internal static string ImageNameFromName(string Name)
    {
        switch (Name)
        {
            default:
                return Name;
        }
    }
}
