/*
 * Reads the monster_group plist into a table keyed by integer group id, where each entry is a list
 * of monster records paired with their prob weight. Each top-level key must parse as an integer
 * and map to an array of dictionaries.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class MonsterGroupDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "monster_group";
        /// <summary>
        /// Each inner list keeps the plist array order, and each tuple's first item repeats the
        /// record's prob value.
        /// </summary>
        private Dictionary<int, List<Tuple<int, MonsterGroupData>>> m_monsterGroupDataDict;

        public MonsterGroupDataStorage(string path)
        {
            Load<MonsterGroupDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, List<Tuple<int, MonsterGroupData>>> MonsterGroupDataDict
        {
            get { return m_monsterGroupDataDict; }
        }

        public override void Load(PList plist)
        {
            m_monsterGroupDataDict = new Dictionary<int, List<Tuple<int, MonsterGroupData>>>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                List<Tuple<int, MonsterGroupData>> targetList = new List<Tuple<int, MonsterGroupData>>();
                foreach (var target in (List<object>) plist[key.ToString()])
                {
                    MonsterGroupData monsterGroupData = DataUtility<MonsterGroupData>.LoadFromPlist((PList) target);
                    targetList.Add(new Tuple<int, MonsterGroupData>(monsterGroupData.prob, monsterGroupData));
                }
                // Dictionary.Add throws on a repeated key, so keys such as "1" and "01" that parse
                // to the same number fail the load.
                m_monsterGroupDataDict.Add(key, targetList);
            }
        }
    }

    [System.Serializable]
    public class MonsterGroupData
    {
        public int monster { get; set; }
        public int atk { get; set; }
        public int def { get; set; }
        public int life { get; set; }
        public int prob { get; set; }
    }
}
