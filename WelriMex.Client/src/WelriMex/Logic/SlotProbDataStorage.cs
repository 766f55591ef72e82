/*
 * Loads the "SlotProb" table, where each numeric id maps to a dictionary from slot type to an
 * integer. Both levels of keys are parsed as integers, and the inner keys are then cast to
 * SlotType.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SlotProbDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "SlotProb";

        Dictionary<int, SlotProbData> m_slotProbDataDict;

        public SlotProbDataStorage(string path)
        {
            Load<SlotProbDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, SlotProbData> SlotProbDataDict
        {
            get
            {
                return m_slotProbDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_slotProbDataDict = new Dictionary<int, SlotProbData>();
            foreach (var pair in plist)
            {
                int id = int.Parse(pair.Key);
                m_slotProbDataDict.Add(id, SlotProbData.LoadFromPlist((PList)pair.Value));
            }
        }
    }
    [System.Serializable]
    public class SlotProbData
    {
        public Dictionary<SlotType, int> prob;

        public static SlotProbData LoadFromPlist(PList plist)
        {
            SlotProbData data = new SlotProbData();

            data.prob = new Dictionary<SlotType, int>();
            foreach (var pair in plist)
            {
                // Example: an entry {"1": 30, "2": 70} gives prob[(SlotType)1] = 30 and
                // prob[(SlotType)2] = 70. The enum cast also accepts numbers that have no named
                // member, and a value of a type other than int makes the value cast throw.
                data.prob.Add(
                    (SlotType)(int.Parse(pair.Key)),
                    (int)pair.Value
                );
            }

            return data;
        }
    }
}
