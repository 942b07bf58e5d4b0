/*
 * Holds one level's creature list and current index, and builds the level that follows a given
 * level number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.Xml.Serialization;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;

[Serializable]
public class Level
{
    public List<Creature> creatures { get; set; }
    public int levelNumber { get; set; }
    //links to creatures[] on same level, never equals max number or above.
    public int currentCreature { get; set; }
    public bool bossFailed { get; set; }
    
    /// <summary>
    /// Passes the current number to HelperCreature.NextLevel first, then returns the level one
    /// higher (4 gives 5), filled by Creature.GetCreatures and starting at creature index 0.
    /// </summary>
    internal static Level NextLevel(int levelNumber, int NumberOfCreatures)
    {
        HelperCreature.NextLevel(levelNumber);
        Level level = new Level();
        level.levelNumber = levelNumber + 1;
        level.creatures = Creature.GetCreatures(levelNumber+1, NumberOfCreatures);
        level.currentCreature = 0;
        return level;
    }
}
