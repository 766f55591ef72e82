using System.Collections.Generic;

public static class RandomUtility
{
	/// <summary>
	/// A whole number from min up to but not including max, as callers index with it.
	/// </summary>
	public static int GenerateRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	/// <summary>
	/// Picks one key, each with a chance in proportion to its weight; default(T) when no weight is
	/// above zero.
	/// </summary>
	public static T GenerateProbResult<T>(List<KeyValuePair<T, int>> probList)
	{
		int total = 0;
		foreach (KeyValuePair<T, int> prob in probList)
		{
			total += prob.Value > 0 ? prob.Value : 0;
		}

		if (total <= 0)
		{
			return default(T);
		}

		int value = UnityEngine.Random.Range(0, total);
		foreach (KeyValuePair<T, int> prob in probList)
		{
			if (prob.Value <= 0)
			{
				continue;
			}

			if (value < prob.Value)
			{
				return prob.Key;
			}
			value -= prob.Value;
		}

		return default(T);
	}
}
