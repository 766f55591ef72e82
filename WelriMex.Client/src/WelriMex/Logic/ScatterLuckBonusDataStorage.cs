/*
 * Reads the ScatterLuckBonus plist into a table keyed by integer id. Each record holds a
 * threshold-to-time map from its bonusTime dictionary plus an event wheel id and probability read
 * as ints; GetBonusTime returns the time of the highest threshold reached by a given count.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class ScatterLuckBonusDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "ScatterLuckBonus";
        private Dictionary<int, ScatterLuckBonusData> m_scatterLuckBonusDataDict;

        public ScatterLuckBonusDataStorage(string path)
        {
            Load<ScatterLuckBonusDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, ScatterLuckBonusData> ScatterLuckBonusDataDict
        {
            get { return m_scatterLuckBonusDataDict; }
        }

        public override void Load(PList plist)
        {
            m_scatterLuckBonusDataDict = new Dictionary<int, ScatterLuckBonusData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                m_scatterLuckBonusDataDict.Add(key, ScatterLuckBonusData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class ScatterLuckBonusData
    {
        public Dictionary<int, float> bonusTime;
        public int eventWheelId;
        public int eventWheelProb;

        public static ScatterLuckBonusData LoadFromPlist(PList plist)
        {
            var scatterLuckBonusData = new ScatterLuckBonusData();
            scatterLuckBonusData.bonusTime = new Dictionary<int, float>();
            var timePlist = (PList)plist["bonusTime"];
            foreach (var iter in timePlist)
            {
                // Keys must parse as integers and values must unbox as float; a repeated parsed
                // key throws from Add.
                scatterLuckBonusData.bonusTime.Add(int.Parse(iter.Key), (float)iter.Value);
            }
            scatterLuckBonusData.eventWheelId = (int)plist["eventWheelId"];
            // Both event wheel fields must be stored as boxed ints, or the cast throws.
            scatterLuckBonusData.eventWheelProb = (int)plist["eventWheelProb"];
            return scatterLuckBonusData;
        }

        /// <summary>
        /// The map is scanned in full, so its order is irrelevant: thresholds 1→0.5 and 4→1.0 with
        /// count 3 give 0.5, and an empty map or a count below every positive threshold gives 0.0.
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
