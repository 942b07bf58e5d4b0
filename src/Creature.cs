/*
 * Generates the enemies for a game level and resolves their image paths. GetCreatures builds the
 * minions plus one boss, naming them through GetCreatureForLevel. Multiples of 10 get a
 * CreatureOrder member name, and other levels get that member's zone name. GetImageLocationByName
 * reverses this: it strips the " Boss" or " Minion" suffix, sends zone names to minion art and
 * sends creature names to chibi art. Damage lowers HitPoints in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;


[Serializable]
public class Creature
{
    public string Name { get; set; }
    public bool isBoss { get; set; }
    public Int64 HitPoints { get; set; }
    public Int64 GoldValue { get; set; }
    public Int64 HeartValue { get; set; }
    public Int64 ShardValue { get; set; }
    public double dropChance { get; set; }

    /// <summary>
    /// HitPoints can go negative on overkill, and later calls keep returning true.
    /// </summary>
    internal bool Damage(Int64 totalDamage)
    {
        this.HitPoints -= totalDamage;

        if (this.HitPoints <= 0)
            return true;

        return false;
    }


    internal static List<Creature> GetCreatures(int level, int NumberOfCreatures)
    {
        List<Creature> returnVal = new List<Creature>();

        // Seeded from the clock's ticks truncated to int. Random.Next(min, max) never returns max,
        // so each range below ends at max minus one.
        Random rnd = new System.Random((int)DateTime.Now.Ticks);

        // First pick random creature...
        string creatureName = GetCreatureForLevel(level);
        // All minions from one call share one name. Example at level 12: HitPoints is
        // rnd.Next(120, 300) × 1.61, so a roll of 200 gives 322, and GoldValue falls in 12 to 35.
        // At level 0 both ranges are empty and yield 0.
        for (int i = 0; i < NumberOfCreatures; i++)
        {
            Creature minion = new Creature()
            {
                Name = creatureName + " Minion",
                isBoss = false,
                HitPoints = (long)(rnd.Next(10 * level, 25 * level) * 1.61),
                GoldValue = (long)(rnd.Next(1 * level, 3 * level)),
                dropChance = (double)0.001 * rnd.Next(1, 25),
                ShardValue = 0,
                HeartValue = 0
            };

            returnVal.Add(minion);
        }

        Creature Boss = new Creature()
        {
            Name = creatureName + " Boss",
            isBoss = true,                
            GoldValue = (long)(rnd.Next(2 * level, 3 * level)),
            dropChance = (double)0.01 * rnd.Next(1, 25),
            ShardValue = 0,
            HeartValue = (long)rnd.Next(0, 2)
        };

        try
        {
            // Boss health scales with abilities[0] (CosmoUpgrade) times 20 to 49, plus a level
            // term. Any exception, such as TapGame.toe being null, falls to the level-only formula
            // in the catch; a result of 0 falls to the same formula.
            if (TapGame.toe.player != null && TapGame.toe.player.abilities != null)
            {
                Boss.HitPoints =
                  TapGame.toe.player.abilities[0].DPS * rnd.Next(20, 50) +
                  (long)(rnd.Next(30 * level, 60 * level) * 1.61);
            }
            if (Boss.HitPoints == 0)
            {
                Boss.HitPoints = (long)(rnd.Next(45 * level, 60 * level) * 1.61);
            }
        }
        catch
        {
            Boss.HitPoints = (long)(rnd.Next(45 * level, 60 * level) * 1.61);
        }

        // Every tenth level overrides the boss with a 30 to 99 DPS factor, 2 to 4 hearts and one
        // shard. Example: level 20 with DPS 3 and rolls of 50 and 400 gives 3×50 + 644 = 794.
        if (level % 10 == 0 && level > 0)
        {
            var playerDPS = (TapGame.toe == null || TapGame.toe.player == null || TapGame.toe.player.abilities == null || TapGame.toe.player.abilities.Count == 0 ? 0 : TapGame.toe.player.abilities[0].DPS);
            Boss.HitPoints = playerDPS * rnd.Next(30, 100) +
                      (long)(rnd.Next(15 * level, 25 * level) * 1.61);
            Boss.HeartValue = rnd.Next(2, 5);
            Boss.ShardValue = 1;
        }


        returnVal.Add(Boss);

        return returnVal;
    }

    /// <summary>
    /// Level / 10 selects a CreatureOrder member, so levels 20 to 29 all use member 2. Level 20
    /// takes its name, and levels 21 to 29 take its zone. Enum.GetName returns null for an
    /// undefined value, so CreatureOrder needs a member for each quotient below 40.
    /// </summary>
    private static string GetCreatureForLevel(int level)
    {
        if (level >= 400)
            return "ERADINE";

        if (level % 10 == 0 && level > 0)
        {
            return Enum.GetName(typeof(CreatureOrder), level / 10);
        }

        return GetZoneForCreature(Enum.GetName(typeof(CreatureOrder), level / 10));
    }

    private static string GetZoneForCreature(string name)
    {
        // Spaces are removed and case is folded, so "Light Mantis" matches LIGHTMANTIS. Zone names
        // such as "Water" fall through to UNKNOWN, which GetImageLocationByName uses to tell zones
        // from creatures.
        switch (name.Replace(" ", string.Empty).ToUpper())
        {
            case "ORCA":
            case "DRAGONFLY":
            case "FROG":
            case "SQUID":
            case "SEAHORSE":
            case "PENGUIN":
                return "Water";
            case "DARKMANTIS":
            case "DEMON":
            case "RAT":
            case "GECKO":
            case "FERRET":
            case "ANGLERFISH":
            case "SCORPION":
                return "Dark";
            case "MAMMOTH":
            case "ASIANDRAGON":
            case "RAPTOR":
            case "FLOWERGIRL":
            case "BEAR":
            case "MONKEY":
                return "Earth";
            case "FREA":
            case "ROBOT":
            case "CHICKEN":
            case "DEER":
            case "BEE":
            case "GIRAFFE":
                return "Electric";
            case "ANGEL":
            case "MONSTER":
            case "GRYFFIN":
            case "GINGERBREAD":
            case "ICECREAM":
            case "UNICORN":
                return "Fantasy";
            case "BAT":
            case "TURTLE":
            case "SQUIRREL":
            case "PHOENIX":
            case "TIGER":
            case "DRAGON":
                return "Fire";
            case "PANDA":
            case "LIGHTMANTIS":
            case "FAIRY":
            case "SNOWFOX":
            case "SHEEP":
            case "RABBIT":
                return "Light";
        }
        return "UNKNOWN";
    }

    internal static int getMinionsInZone(string Zone)
    {
        // Gives the number of minion image variants for each zone, matched case-insensitively, and
        // 0 for anything else.
        switch (Zone.ToUpper())
        {
            case "EARTH":
                return 1;
            case "DARK":
                return 2;
            case "FANTASY":
                return 1;
            case "ELECTRIC":
                return 2;
            case "FIRE":
                return 2;
            case "WATER":
                return 2;
            case "LIGHT":
                return 2;
        }

        return 0;
    }

    internal static string GetImageLocationByName(string name)
    {
        // Checked first, because ERADINE names also carry a Boss or Minion suffix.
        if (name.Contains("ERADINE"))
        {
            return "GUI/Chibis/Eradine";
        }
        else
        {
            if (name.Contains("Boss"))
            {
                string zoneName = name.Replace(" Boss", string.Empty);
                // UNKNOWN means the stripped name is a zone. Example: "Water Boss" has 2 variants
                // and yields GUI/Minions/WaterMinion001_I or WaterMinion002_I. A new unseeded
                // Random picks the variant on each call, so repeated calls can differ.
                if (GetZoneForCreature(zoneName) == "UNKNOWN")
                {
                    // Get minion...
                    int minionCount = getMinionsInZone(zoneName);
                    if (minionCount > 0)
                    {
                        // Randomly show one of the zone's minions...
                        Random rndMinStage = new Random();

                        return string.Format("GUI/Minions/{0}Minion{1}_I", zoneName, rndMinStage.Next(1, minionCount + 1).ToString("000"));
                    }
                    else
                    {
                        // No boss yet?
                        return "GUI/Chibis/Monster";
                    }
                }
                else
                {
                    // Known creature names map to chibi art through
                    // HelperCreature.ImageNameFromName.
                    return "GUI/Chibis/" + HelperCreature.ImageNameFromName(name.Replace(" Boss", string.Empty));
                }
            }
            else
            {
                // Minions are also done something different...
                string zoneName = name.Replace(" Minion", string.Empty);
                // Same resolution as the boss branch, applied to the " Minion" suffix.
                if (GetZoneForCreature(zoneName) == "UNKNOWN")
                {
                    // Get minion...
                    int minionCount = getMinionsInZone(zoneName);
                    if (minionCount > 0)
                    {
                        // Randomly show one of the zone's minions...
                        Random rndMinStage = new Random();

                        return string.Format("GUI/Minions/{0}Minion{1}_I", zoneName, rndMinStage.Next(1, minionCount + 1).ToString("000"));
                    }
                    else
                    {
                        // No boss yet?
                        return "GUI/Chibis/Monster";
                    }
                }
                else
                {
                    return "GUI/Chibis/" + HelperCreature.ImageNameFromName(name.Replace(" Minion", string.Empty));
                }
            }
        }
    }
}
