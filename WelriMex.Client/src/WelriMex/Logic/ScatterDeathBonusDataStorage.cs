/*
 * Reads the ScatterDeathBonus plist into a table keyed by integer id, each holding a
 * threshold-to-time map read from its bonusTime dictionary. GetBonusTime looks up that map with a
 * count and returns the time of the highest threshold the count has reached.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class ScatterDeathBonusDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "ScatterDeathBonus";
        private Dictionary<int, ScatterDeathBonusData> m_scatterDeathBonusDataDict;

        public ScatterDeathBonusDataStorage(string path)
        {
            Load<ScatterDeathBonusDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, ScatterDeathBonusData> ScatterDeathBonusDataDict
        {
            get { return m_scatterDeathBonusDataDict; }
        }

        public override void Load(PList plist)
        {
            m_scatterDeathBonusDataDict = new Dictionary<int, ScatterDeathBonusData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                m_scatterDeathBonusDataDict.Add(key, ScatterDeathBonusData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class ScatterDeathBonusData
    {
        public Dictionary<int, float> bonusTime;

        public static ScatterDeathBonusData LoadFromPlist(PList plist)
        {
            var rouletteBonusGradeData = new ScatterDeathBonusData();
            rouletteBonusGradeData.bonusTime = new Dictionary<int, float>();
            var timePlist = (PList)plist["bonusTime"];
            foreach (var iter in timePlist)
            {
                // The cast unboxes, so each value must be a boxed float; a boxed double or int
                // throws InvalidCastException.
                rouletteBonusGradeData.bonusTime.Add(int.Parse(iter.Key), (float)iter.Value);
            }
            return rouletteBonusGradeData;
        }

        /// <summary>
        /// With thresholds 3→1.5, 5→2.0 and 10→3.0, a count of 7 returns 2.0, 10 returns 3.0 and 2
        /// returns 0.0. Thresholds of 0 or below never match, since maxCount starts at 0 and must
        /// be strictly smaller than the key.
        /// </summary>
        public float GetBonusTime(int count)
        {
            int maxCount = 0;
            float bonusTime = 0.0f;
            foreach (var iter in this.bonusTime)
            {
                if(iter.Key <= count && maxCount < iter.Key)
                {
                    maxCount = iter.Key;
                    bonusTime = iter.Value;
                }
            }
            return bonusTime;
        }
    }
}
