/*
 * Reads the product plist into a table keyed by integer product id, with each record filled by
 * DataUtility from the nested dictionary. ProductData is a flat set of store, reward, bonus, cost,
 * stock and timing properties, and nothing here checks or converts them beyond what DataUtility
 * does.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class ProductDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "product";
        private Dictionary<int, ProductData> m_productDataDict;

        public ProductDataStorage(string path)
        {
            Load<ProductDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, ProductData> ProductDataDict
        {
            get { return m_productDataDict; }
        }

        public override void Load(PList plist)
        {
            m_productDataDict = new Dictionary<int, ProductData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // Each top-level value must be a plist dictionary; a non-integer key or a repeated
                // parsed key throws and stops the load.
                m_productDataDict.Add(key, DataUtility<ProductData>.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class ProductData
    {
        public int store_ID { get; set; }
        public string name { get; set; }
        public int type { get; set; }
        public int type_ID { get; set; }
        public int count { get; set; }
        public int bonus_type { get; set; }
        public int bonus_type_ID { get; set; }
        public int bonus_count { get; set; }
        public int cost_ID { get; set; }
        public int cost_value { get; set; }
        public int coupon_ID { get; set; }
        public int coupon_cost { get; set; }
        public int stock { get; set; }
        public int give { get; set; }
        public int promotion { get; set; }
        public string badge { get; set; }
        public int show_chance { get; set; }
        public int cooltime { get; set; }
        public string icon { get; set; }
        public int premiem_point { get; set; }
        /// <summary>
        /// Start and end times stay raw strings here; any parsing into times has to happen where
        /// they are used.
        /// </summary>
        public string start_time { get; set; }
        public string end_time { get; set; }
    }
}
