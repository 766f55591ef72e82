/*
 * Picks weighted random outcomes for slot results and monster attack patterns. Both methods turn
 * their input into a list of (value, weight) pairs and hand it to
 * RandomUtility.GenerateProbResult.
 */
using System;
using System.Collections.Generic;

using WelriMex.Logic;
using PelbeLor.Library;

public class FormulaManager : TMonoSingleton<FormulaManager>
{
    public override void Initialize() 
    {
    }

    public override void Destroy()
    {
        
    }



    public SlotType CalculateSlot(Dictionary<SlotType, int> prob)
    {
        var probParam = new List<KeyValuePair<SlotType, int>>();

        foreach (var pair in prob)
        {
            probParam.Add(pair);
        }

        return RandomUtility.GenerateProbResult<SlotType>(probParam);
    }

    /// <summary>
    /// Picks the pattern group with the smallest life_condition that is still at or above the
    /// current HP percentage, then picks within that group by weight. For example, at 0.45 HP with
    /// conditions 100, 70, 50 and 30, the group at 50 is used.
    /// </summary>
    public MonsterPatternData CalculateMonsterPattern(float hpPercent, List<Tuple<MonsterPatternData, int>> patternList)
    {
        var probParam = new List<KeyValuePair<MonsterPatternData, int>>();

        // The search only considers conditions below 100, so when none qualify the group at
        // exactly 100 is used.
        int minLifeCondition = 100;

        // The input is a 0–1 fraction, scaled here to match life_condition's 0–100 scale.
        hpPercent *= 100; 

        for(int index = 0; index < patternList.Count; ++index)
        {
            if(patternList[index].Item1.life_condition < minLifeCondition && patternList[index].Item1.life_condition >= hpPercent)
            {
                minLifeCondition = patternList[index].Item1.life_condition;
            }
        }

        // Item2 of each matching pattern becomes its weight in the draw.
        foreach (var pair in patternList)
        {
            if(pair.Item1.life_condition == minLifeCondition)
            {
                var data = new KeyValuePair<MonsterPatternData, int>(pair.Item1, pair.Item2);
                probParam.Add(data);
            }
        }

        return RandomUtility.GenerateProbResult<MonsterPatternData>(probParam);
    }
}
