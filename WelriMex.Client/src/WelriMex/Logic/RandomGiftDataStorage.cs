/*
 * Reads the random_gift plist into a table keyed by integer id; each record holds an icon, name,
 * grade and table_id filled by DataUtility from the nested dictionary.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class RandomGiftDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "random_gift";
        private Dictionary<int, RandomGiftData> m_randomGiftDataDict;

        public RandomGiftDataStorage(string path)
        {
            Load<RandomGiftDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, RandomGiftData> RandomGiftDataDict
        {
            get { return m_randomGiftDataDict; }
        }

        public override void Load(PList plist)
        {
            m_randomGiftDataDict = new Dictionary<int, RandomGiftData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // Every top-level value must be a plist dictionary; a bad key or a repeated parsed
                // key throws and stops the load.
                m_randomGiftDataDict.Add(key, DataUtility<RandomGiftData>.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class RandomGiftData
    {
        public string icon { get; set; }
        public string name { get; set; }
        public int grade { get; set; }
        /// <summary>
        /// Only stored here; nothing in this file resolves it.
        /// </summary>
        public int table_id { get; set; }
    }
}
