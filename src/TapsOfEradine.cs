/*
 * Holds the whole game state and persists it as a base64 string of BinaryFormatter output in
 * PlayerPrefs under "GameSave". LoadSavedData either builds and stores a new game or reads the
 * save back through SaveBinder and refreshes helper definitions. Tap, CreatureAttack and
 * SpecialAttack each damage the current creature of currentLevel; when Damage reports a kill,
 * killMonster pays its rewards, moves to the next creature or level and saves. killMonster and
 * BossFailed save through the shared TapGame.toe, so they persist this object only when it is that
 * instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// BinaryFormatter needs this attribute here and on every type reachable from these properties.
/// </summary>
[Serializable]
public class TapsOfEradine
{
    public Player player { get; set; }
    public Level currentLevel { get; set; }
    public RewardsOverview rewards { get; set; }
    public Statistics stats { get; set; }
	public Achievements achievements { get; set; }
    /// <summary>
    /// Running total of tap damage, raised by player.tapDamage on each Tap.
    /// </summary>
    public long tappingDamage { get; set; }

    public bool isNSFWEdition { get; set; }
    public GameSettings settings { get; set; }

    public DateTime lastAwake { get; set; }

    public VideoRewards videoRewards { get; set; }

    public IntroMessage introMessage { get; set; }
    public List<PromoCode> usedCodes { get; set; }
    public long offlineBonus { get; set; }
    public bool newGameStart { get; set; }

    internal bool Tap()
    {
        // Counted before the hit, so the killing tap is included in both totals.
        tappingDamage += player.tapDamage;
        stats.Taps++;
        // A true result from Damage means the creature died; the method returns true after
        // killMonster has advanced the level.
        if (currentLevel.creatures[currentLevel.currentCreature].Damage(player.tapDamage))
        {
            killMonster();
            return true;
        }
        return false;
    }


    public static TapsOfEradine LoadSavedData()
    {
        try
        {
            TapsOfEradine toeRetVal = new TapsOfEradine();
            string hereCanBG = PlayerPrefs.GetString("GameSave");
            // A missing or empty save starts a new game, written back at once so the next load
            // decodes it instead.
            if (string.IsNullOrEmpty(hereCanBG))
            {
                toeRetVal.player = new Player()
                {
                    assets = new Assets() { Gold = 0, Shards = 0 },
                    playerId = Guid.Empty,
                    playerName = "Gary",
                    tapDamage = 2
                };
                toeRetVal.player.abilities = Ability.Initialise();
                toeRetVal.player.creatures = HelperCreature.Initialise();
                toeRetVal.currentLevel = new Level()
                {
                    levelNumber = 1,
                    creatures = Creature.GetCreatures(1, 9),
                    currentCreature = 0
                };
                toeRetVal.rewards = RewardsOverview.Initialise();
                toeRetVal.settings = new GameSettings() { music = true, sfx = true, language = "en-us" };
                toeRetVal.stats = new Statistics()
                {
                    installDate = DateTime.Now,
                    currentRun = new TimeSpan(),
                    timePlayed = new TimeSpan()
                };
	            toeRetVal.achievements = Achievements.Instantiate();
				toeRetVal.videoRewards = new VideoRewards()
                {
                    lastPrompted = DateTime.Now,
                    lastVideoWatched = DateTime.MinValue,
                    lastWatched = false,
                    totalVideosDismissed = 0,
                    totalVideosWatched = 0,
                    isReadyForCollection = false,
                    rewardAmount = 0,
                    rewardOffered = RewardType.HEARTS
                };
                toeRetVal.lastAwake = DateTime.Now;
                toeRetVal.introMessage = new IntroMessage() {CurrentMessageVersion = 1, hasViewed = false, MessageText = string.Empty};
                toeRetVal.usedCodes = new List<PromoCode>();
                PlayerPrefs.SetString("GameSave", TapsOfEradine.ObjectToString(toeRetVal));
            }
            else
            {
                // The saved helpers then get fresh names and powers, and the result is re-encoded
                // and flushed.
                toeRetVal = (TapsOfEradine) TapsOfEradine.StringToObject(hereCanBG);
                toeRetVal = TapsOfEradine.UpgradeToeObjects(toeRetVal);
                toeRetVal.SaveData();
            }
            return toeRetVal;
        }
        catch (Exception ex)
        {
            // Any failure is rethrown as a plain Exception carrying only the original message.
            throw new Exception(ex.Message);
        }
    }

    /// <summary>
    /// Copies Name and powers by index from freshly built helpers, keeping saved progress; the save
    /// must hold at least as many helpers as Initialise returns.
    /// </summary>
    private static TapsOfEradine UpgradeToeObjects(TapsOfEradine toe)
    {
        List<HelperCreature> helperCreatures = HelperCreature.Initialise();
        for (int i = 0; i < helperCreatures.Count; i++)
        {
            toe.player.creatures[i].Name = helperCreatures[i].Name;
            toe.player.creatures[i].powers = helperCreatures[i].powers;
        }
        return toe;
    }

    public void  SaveData()
    {
        PlayerPrefs.SetString("GameSave", TapsOfEradine.ObjectToString(this));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Base64 turns the binary stream into text that PlayerPrefs can store.
    /// </summary>
    public static string ObjectToString(object obj)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            new BinaryFormatter().Serialize(ms, obj);

            return Convert.ToBase64String(ms.ToArray());
        }
    }


    public static object StringToObject(string base64String)
    {
        byte[] bytes = Convert.FromBase64String(base64String);

        using (MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length))
        {
            ms.Write(bytes, 0, bytes.Length);
            // Write left the position at the end, so it must return to 0 before Deserialize reads.
            ms.Position = 0;

            // The binder limits which types the save may create; an unknown type aborts the load
            // with SerializationException.
            return new BinaryFormatter() { Binder = new SaveBinder() }.Deserialize(ms);
        }
    }

    /// <summary>
    /// A save string is read back only as the game's own types, Guid and lists of the game's types;
    /// any other type in it is refused. Numbers, strings and dates are not bound through here.
    /// </summary>
    private class SaveBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null when the assembly-qualified name cannot be resolved, which
            // is refused too.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsSaveType(type))
            {
                throw new SerializationException("Not a type of the save: " + typeName);
            }
            return type;
        }

        private static bool IsSaveType(Type type)
        {
            // Example: List<PromoCode> passes because PromoCode is in this assembly, while a
            // Dictionary of any types fails since only List<> is accepted as a generic definition.
            if (type.IsGenericType)
                return type.GetGenericTypeDefinition() == typeof(List<>) && IsSaveType(type.GetGenericArguments()[0]);
            return type.Assembly == typeof(TapsOfEradine).Assembly || type == typeof(Guid);
        }
    }

    /// <summary>
    /// Sums DPS over living helpers with Level above 0, adding each active power's positive
    /// DPSMultiplier times that DPS, truncated; DPS 100 with active powers 0.5 and 1.0 gives 100 +
    /// 50 + 100 = 250.
    /// </summary>
    internal bool CreatureAttack()
    {
        long dmg = 0;
        foreach (HelperCreature hc in player.creatures.FindAll(t=>t.Level>0 && !t.isDead))
        {
            dmg += hc.DPS;
            foreach (SpecialPower sp in hc.powers.FindAll(t => t.isActive))
            {
                if (sp.DPSMultiplier > 0)
                {
                    dmg += (long)(sp.DPSMultiplier*hc.DPS);
                }
            }
        }
        // Stored even when zero, so the displayed helper damage matches what was applied.
        player.creatureDamage = dmg;
        if (currentLevel.creatures[currentLevel.currentCreature].Damage(dmg))
        {
           killMonster();
            return true;
        }
        return false;
    }

    public void killMonster()
    {
        player.assets.Gold += currentLevel.creatures[currentLevel.currentCreature].GoldValue;
        player.assets.Shards += currentLevel.creatures[currentLevel.currentCreature].ShardValue;
        player.assets.Hearts +=
            currentLevel.creatures[currentLevel.currentCreature].HeartValue;
        currentLevel.currentCreature++;
        // With 9 creatures the indices run 0 to 8; killing index 8 makes 9 equal Count, so the
        // last creature counts as the boss.
        if (currentLevel.currentCreature==currentLevel.creatures.Count)
        {
            currentLevel = Level.NextLevel(currentLevel.levelNumber, player.CalculateNumberOfEnemies());
	        stats.BossKills++;
	        // Past level 400 the game restarts rather than building further levels.
	        if (currentLevel.levelNumber > 400)
	        {
		        RestartGame();
	        }
        }
        stats.MonstersKills++;
        TapGame.toe.SaveData();
    }

	/// <summary>
	/// Flags a new run and counts a completion; assets and helpers are left as they are here.
	/// </summary>
	private void RestartGame()
	{
		newGameStart = true; // trigger any 'new game stuff
		stats.CompleteCount++; // Hurrah, you have finished through to level 400
		currentLevel = Level.NextLevel(0, 9);
	}

	internal void BossFailed()
    {
        // The level is rebuilt from the number below the current one, marked as a failed boss, and
        // a random helper dies.
        currentLevel = Level.NextLevel(currentLevel.levelNumber - 1, player.CalculateNumberOfEnemies());
        currentLevel.bossFailed = true;
	    stats.BossFails++;
	    KillRandomHelper();
        TapGame.toe.SaveData();
    }

	public void KillRandomHelper()
	{
		int lessGround = TapGame.toe.player.creatures.FindAll(t => t.isDead==false && t.isActive==true).Count;
		if (lessGround>0)
		{
			// Range with ints excludes the maximum, so with 3 eligible helpers this picks 1 to 3,
			// and minus 1 gives index 0 to 2; with none, nothing happens.
			int theChosenOne = UnityEngine.Random.Range(1, lessGround + 1);
			TapGame.toe.player.creatures.FindAll(t => t.isDead == false && t.isActive == true)[theChosenOne-1].isDead=true;
		}
	}

    /// <summary>
    /// Applies damage directly without touching tap totals or statistics.
    /// </summary>
    internal bool SpecialAttack(long attackDamage)
    {
        if (currentLevel.creatures[currentLevel.currentCreature].Damage(attackDamage))
        {
	        killMonster();
	        return true;
        }
        return false;
    }
}
