using System;
using System.Collections.Generic;

/// <summary>
/// Each member's number comes from its position, and saved games store that number, so reordering
/// or inserting members changes which creature an existing save refers to.
/// </summary>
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

public partial class HelperCreature
{
	public HelperCreature() { }

	public CreatureOrder CreatureOrder { get; set; }
}
