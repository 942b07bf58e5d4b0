using System;
using System.Collections.Generic;

public enum CreatureOrder
{
	RAPTOR,
	DRAGON,
	SCORPION,
	TIGER,
	SNOWFOX,
	TURTLE,
	UNICORN,
	FLOWERGIRL,
	SEAHORSE,
	ROBOT,
	ORCA,
	ICECREAM,
	PANDA,
	RABBIT,
	GECKO,
	MONKEY,
	DRAGONFLY,
	GINGERBREAD,
	BEE,
	LIGHTMANTIS,
	BAT,
	ANGEL,
	CHICKEN,
	MAMMOTH,
	DEMON,
	FROG,
	FAIRY,
	SQUIRREL,
	MONSTER,
	DEER,
	ASIANDRAGON,
	FERRET,
	SQUID,
	SHEEP,
	PHOENIX,
	GRYFFIN,
	GIRAFFE,
	BEAR,
	ANGLERFISH,
	PENGUIN,
	ERADINE  // this is an important one as it is the last in the list
}

[System.Serializable]
public class HelperCreature
{
	public HelperCreature() { }

	public CreatureOrder CreatureOrder { get; set; }
	public string Name { get; set; }
	public bool isActive { get; set; }
	public bool isDead { get; set; }
	public int Level { get; set; }
	public long DPS { get; set; }
	public List<SpecialPower> powers { get; set; }


	public static List<HelperCreature> Initialise()
	{
		var retVal = new List<HelperCreature>();
		int sPL = (int)BigSPControl.StringPowersLast + 1;

		foreach (int i in Enum.GetValues(typeof(CreatureOrder)))
		{
			// Build the powers!
			var hp = new List<SpecialPower>();
			for (int ii = 0; ii < sPL; ii++)
			{
				hp.Add(new SpecialPower() {
					isUnlocked = false,
					ActivationsByCycle = 0,
					CycleCost = 0,
					DPSMultiplier = 0,
					floatPower = BigSP.Floats[ii],
					isActive = false,
					isAutomatic = false,
					longPower = BigSP.Longs[ii],
					SecondsPerCycle = BigSP.Timestamps[ii],
					PowerName = "Power Name",
					shortPower = BigSP.Shorts[ii],
					stringPower = BigSP.Strings[ii]
				});
			}


			retVal.Add(new HelperCreature()
			{
				Level = 0,
				CreatureOrder = (CreatureOrder)i,
				isActive = true,
				isDead = false,
				DPS = 0,
				Name = string.Format("Creature #{0}", (i + 1)),
				powers = hp
			});
		}


		return retVal;
	}
}
