/*
 * Loads the "store" table into a dictionary of StoreData keyed by integer id. Entries are built by
 * the generic DataUtility<StoreData>.LoadFromPlist, and StoreData declares only properties, with
 * no loader of its own.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [Serializable]
    public class StoreDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store";

        Dictionary<int, StoreData> m_storeDataDict;

        public StoreDataStorage(string path)
        {
            Load<StoreDataStorage>(path + m_kPlistFileName);
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; it is null before Load runs.
        /// </summary>
        public Dictionary<int, StoreData> StoreDataDict
        {
            get
            {
                return m_storeDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_storeDataDict = new Dictionary<int, StoreData>();

            foreach (var pair in plist)
            {
                // Keys must parse as integers. Two keys with the same numeric value, such as "7"
                // and "07", make Add throw.
                int key = int.Parse(pair.Key);
                m_storeDataDict.Add(
                    key,
                    DataUtility<StoreData>.LoadFromPlist((PList)pair.Value)
                    );
            }
        }
    }

    [Serializable]
    public class StoreData
    {
        public string name { get; set; }
        public int player_level { get; set; }
        public int vip_grade { get; set; }
        public int product_count { get; set; }
        public int product_reset_time { get; set; }

        // 갱신 여부
        public int renew { get; set; }
        // 갱신비용 종류
        public int renew_cost_ID { get; set; }
        // 갱신비용
        public int renew_cost_value { get; set; }
        //주간 / 일간 상점 0:주간 1:일일
        public int store_type { get; set; }
        public string banner { get; set; }
    }
}
