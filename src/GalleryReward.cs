/*
 * Builds the default unlockable gallery images for one creature: three fixed stages, plus optional
 * extra entries, with paths under GUI/Rewards/Zone/Creature.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class GalleryReward
{
    public bool isUnlocked { get; set; }
    public Int64 unlockPrice { get; set; }
    public int requiresLevelUnlock { get; set; }

    public int GallerytRewardId { get; set; }
    public string GalleryImageName { get; set; }
    public string GalleryImageTitle { get; set; }
    public string GalleryDescription { get; set; }
    public bool NSFW { get; set; }


    /// <summary>
    /// Always returns at least three entries, even when galleries is 3 or less. Each entry's
    /// requiresLevelUnlock equals the previous entry's GallerytRewardId, the first has -1, and
    /// isUnlocked stays false.
    /// </summary>
    internal static List<GalleryReward> GenerateDefaultGalleryList(string CreatureName, string Zone, int galleries = 3)
    {
        var returnVal = new List<GalleryReward>()
        {
            new GalleryReward()
            {
                GalleryDescription = string.Empty,
                GalleryImageName = string.Format("GUI/Rewards/{1}/{0}/{0}_01", CreatureName, Zone),
                GalleryImageTitle = string.Format("{0} Stage One", CreatureName),
                GallerytRewardId = (int)0,
                NSFW = false,
                requiresLevelUnlock = (int)-1,
                unlockPrice = (long)0,
            },
            new GalleryReward()
            {
                GalleryDescription = string.Empty,
                GalleryImageName = string.Format("GUI/Rewards/{1}/{0}/{0}_02", CreatureName, Zone),
                GalleryImageTitle = string.Format("{0} Stage Two", CreatureName),
                GallerytRewardId = (int)1,
                NSFW = false,
                requiresLevelUnlock = (int)0,
                unlockPrice = (long)10,
            },
            new GalleryReward()
            {
                GalleryDescription = string.Empty,
                GalleryImageName = string.Format("GUI/Rewards/{1}/{0}/{0}_03", CreatureName, Zone),
                GalleryImageTitle = string.Format("{0} Stage Three", CreatureName),
                GallerytRewardId = 2,
                NSFW = false,
                requiresLevelUnlock = (int)1,
                unlockPrice = (long)25,
            },
        };

        // Extra entries are numbered from 4 to galleries inclusive, padded to two digits. Example
        // with galleries 5: it adds _04 (id 3, requires 2) and _05 (id 4, requires 3), each priced
        // 50.
        if (galleries > 3)
        {
            for (int i = 4; i <= galleries; i++)
            {
                returnVal.Add(new GalleryReward()
                {
                    GalleryDescription = string.Empty,
                    GalleryImageName = string.Format("GUI/Rewards/{1}/{0}/{0}_{2:00}", CreatureName, Zone, i),
                    GalleryImageTitle = string.Format("{0} XXX", CreatureName),
                    GallerytRewardId = i - 1,
                    NSFW = false,
                    requiresLevelUnlock = i - 2,
                    unlockPrice = (long)50,
                });
            }
        }

        return returnVal;
    }
}
