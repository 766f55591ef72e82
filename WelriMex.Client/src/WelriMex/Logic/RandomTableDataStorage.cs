/*
 * Reads the random_table plist into a table keyed by integer id, where each entry is a list of
 * weighted targets. RandomTableData.LoadFromPlist walks the entry's array and pairs every target
 * record with its own ratio.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class RandomTableDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "random_table";
        private Dictionary<int, RandomTableData> m_randomTableDataDict;

        public RandomTableDataStorage(string path)
        {
            Load<RandomTableDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, RandomTableData> RandomTableDataDict
        {
            get { return m_randomTableDataDict; }
        }

        public override void Load(PList plist)
        {
            m_randomTableDataDict = new Dictionary<int, RandomTableData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // Each top-level value must be an array of dictionaries; anything else throws
                // InvalidCastException.
                m_randomTableDataDict.Add(key, RandomTableData.LoadFromPlist((List<object>)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class RandomTableData
    {
        /// <summary>
        /// Ratios are stored raw and not normalized: two targets with ratio 30 and 70 are kept as
        /// 30 and 70, and any total is left to the caller. The list keeps the plist array order.
        /// </summary>
        public List<Tuple<int, RandomTableTargetData>> probList;

        public static RandomTableData LoadFromPlist(List<object> targetList)
        {
            var randomTableData = new RandomTableData();
            randomTableData.probList = new List<Tuple<int, RandomTableTargetData>>();
            foreach (var target in targetList)
            {
                var randomTableTargetData = DataUtility<RandomTableTargetData>.LoadFromPlist((PList)target);
                randomTableData.probList.Add(new Tuple<int, RandomTableTargetData>(randomTableTargetData.ratio, randomTableTargetData));
            }
            return randomTableData;
        }
    }

    [System.Serializable]
    public class RandomTableTargetData
    {
        public int ratio { get; set; }
        public int target { get; set; }
        public string option { get; set; }
        public int count { get; set; }
        /// <summary>
        /// option and option2 are kept as strings without interpretation.
        /// </summary>
        public string option2 { get; set; }
    }
}
