/*
 * Holds the player's gold, shards and hearts. Each setter reports only a positive difference to
 * the achievements tracker on TapGame.toe before storing the value, and it skips the report while
 * TapGame.toe is null.
 */
using System;

[Serializable]
public class Assets
{
    private long _gold { get; set; }
    public long Gold
    {
        get
        {
            return _gold;
        }
        set
        {
            // Example: setting Gold from 100 to 150 reports 50. Setting it back to 100 reports
            // nothing, because decreases are never passed on.
            if (_gold < value && TapGame.toe != null)
            {
                // Gold increased...
                TapGame.toe.achievements.IncreaseInGold(value - _gold);
            }
            _gold = value;
        }
    }
    private long _shards { get; set; }
    public long Shards
    {
        get
        {
            return _shards;
        }
        set
        {
            if (_shards < value && TapGame.toe != null)
            {
                // Shards increased...
                TapGame.toe.achievements.IncreaseInShards(value - _shards);
            }
            _shards = value;
        }
    }
    private long _hearts { get; set; }
    public long Hearts
    {
        get
        {
            return _hearts;
        }
        set
        {
            if (_hearts < value && TapGame.toe != null)
            {
                // Increased...
                TapGame.toe.achievements.IncreaseInHearts(value - _hearts);
            }
            _hearts = value;
        }
    }
}
