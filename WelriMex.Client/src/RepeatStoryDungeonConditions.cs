/// <summary>
/// Options for repeated story dungeons on defeat, energy and max level; each trailing Count equals
/// the number of options before it.
/// </summary>
public enum RepeatStoryDungeonCondition_Defeat
{
	Ignore = 0,
	End,
	Count,
}

public enum RepeatStoryDungeonCondition_Energy
{
	WaitUntilCharge = 0,
	End,
	Count,
}

public enum RepeatStoryDungeonCondition_MaxLevel
{
	Ignore = 0,
	All,
	Anyone,
	Count,
}
