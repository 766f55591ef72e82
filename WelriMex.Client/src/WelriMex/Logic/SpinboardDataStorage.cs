/*
 * Loads the "spinboard" table, where each numeric board id maps to a set of numbered levels and
 * the highest level number found. SpinboardData walks the level entries, builds each one with
 * SpinboardLevelData.LoadFromPlist and tracks the largest key as it goes. Each level holds display
 * strings, four skill ids, a cost type and amount, and three value-and-count material pairs.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [Serializable]
    public class SpinboardDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "spinboard";

        Dictionary<int, SpinboardData> m_spinboardDataDict;

        public SpinboardDataStorage(string path)
        {
            Load<SpinboardDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, SpinboardData> SpinboardDataDict
        {
            get
            {
                return m_spinboardDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_spinboardDataDict = new Dictionary<int, SpinboardData>();

            foreach (var pair in plist)
            {
                // Board ids come from the top-level keys, and a non-numeric or repeated id throws.
                m_spinboardDataDict.Add(
                    int.Parse(pair.Key),
                    SpinboardData.LoadFromPlist((PList)pair.Value)
                    );
            }
        }
    }
    [Serializable]
    public class SpinboardData
    {
        public Dictionary<int, SpinboardLevelData> spinboardLevelDataDict;

        /// <summary>
        /// Holds the highest level key seen, not a count of levels. Keys "1", "2" and "5" give 5
        /// although only three levels exist, so a walk over 1..maxLevel can reach keys that are
        /// absent.
        /// </summary>
        public int maxLevel;

        public static SpinboardData LoadFromPlist(PList plist)
        {
            SpinboardData data = new SpinboardData();
            data.spinboardLevelDataDict = new Dictionary<int, SpinboardLevelData>();
            // Because this starts at 0, an empty board, or one whose keys are all negative,
            // reports a maxLevel of 0.
            data.maxLevel = 0;

            foreach (var pair in plist)
            {
                int index = int.Parse(pair.Key);

                data.spinboardLevelDataDict.Add(
                    index,
                    SpinboardLevelData.LoadFromPlist((PList)pair.Value)
                    );

                data.maxLevel = Math.Max(data.maxLevel, index);
            }

            return data;
        }
    }

    [Serializable]
    public class SpinboardLevelData
    {
        public string name;
        public string desc;
        public string icon;
        public string resource_top;
        public string resource_bg;
        public List<int> skillList;
        public int cost_type;
        public int cost;
        public List<Tuple<int, int>> materialList;

        public static SpinboardLevelData LoadFromPlist(PList plist)
        {
            SpinboardLevelData data = new SpinboardLevelData();

            data.name = (string)plist["name"];
            data.desc = (string)plist["desc"];
            data.icon = (string)plist["icon"];
            data.resource_top = (string)plist["resource_top"];
            data.resource_bg = (string)plist["resource_bg"];

            data.skillList = new List<int>();
            // Four skill ids in a fixed order, with skill1_id at index 0.
            data.skillList.Add((int)plist["skill1_id"]);
            data.skillList.Add((int)plist["skill2_id"]);
            data.skillList.Add((int)plist["skill3_id"]);
            data.skillList.Add((int)plist["skill4_id"]);

            data.cost_type = (int)plist["cost_type"];
            data.cost = (int)plist["cost"];

            // Each tuple pairs the "materialN" value (Item1) with the "materialN_count" value
            // (Item2). Exactly three are added, in key order 1 to 3.
            data.materialList = new List<Tuple<int, int>>();
            data.materialList.Add(new Tuple<int, int>((int)plist["material1"], (int)plist["material1_count"]));
            data.materialList.Add(new Tuple<int, int>((int)plist["material2"], (int)plist["material2_count"]));
            data.materialList.Add(new Tuple<int, int>((int)plist["material3"], (int)plist["material3_count"]));
            return data;
        }
    }
}
