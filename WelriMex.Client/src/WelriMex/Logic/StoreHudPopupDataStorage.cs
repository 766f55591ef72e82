/*
 * Reads store HUD pop-up entries from the "store_hud_popup" text asset and keeps them in a
 * dictionary keyed by int id. Load parses each top-level key as an int and each value through
 * StoreHudPopupData.LoadFromPlist. StoreHudPopupDataDict returns that same dictionary, which is
 * null until Load has run.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;
using PelbeLor.Library;

namespace WelriMex.Logic
{
    /// <summary>
    /// HUD pop-ups keyed by int id.
    /// </summary>
    [Serializable]
    public class StoreHudPopupDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store_hud_popup";

        Dictionary<int, StoreHudPopupData> m_storeHudPopupDataDict;

        /// <summary>
        /// The path argument is not used. The "store_hud_popup" asset comes from the "banner"
        /// bundle, which must already be available.
        /// </summary>
        public StoreHudPopupDataStorage(string path)
        {
			UnityEngine.TextAsset _ta = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<UnityEngine.TextAsset>("banner", m_kPlistFileName) as UnityEngine.TextAsset;
			loadTextAsset(_ta);
        }

        public Dictionary<int, StoreHudPopupData> StoreHudPopupDataDict
        {
            get
            {
                return m_storeHudPopupDataDict;
            }
        }

        override public void Load(PList plist)
        {
            // A new dictionary is made on each call, so a second Load replaces the earlier entries
            // instead of merging with them.
            m_storeHudPopupDataDict = new Dictionary<int, StoreHudPopupData>();
            foreach (var pair in plist)
            {
                // Keys are text, so "7" becomes 7, and a non-numeric key throws.
                int key = int.Parse(pair.Key);

                StoreHudPopupData data = StoreHudPopupData.LoadFromPlist((PList)pair.Value);
                // Add throws on a repeated id, so keys "7" and "07", which both parse to 7, abort
                // the load.
                m_storeHudPopupDataDict.Add(key, data);
            }
        }
    }

    [Serializable]
    public class StoreHudPopupData
    {
        public int store_type { get; set; }
        public string hud_icon { get; set; }
        public string name { get; set; }
        public int appear_type { get; set; }
        public int appear_value { get; set; }
        public int ratio { get; set; }
        public int priority { get; set; }

        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }

        public List<int> product_ids;

        /// <summary>
        /// Like StoreHudEventIconData, plus appear_type and appear_value.
        /// </summary>
        public static StoreHudPopupData LoadFromPlist(PList plist)
        {
            StoreHudPopupData data = new StoreHudPopupData();
            // Each scalar is unboxed straight to its declared type, so the plist value must
            // already be that type. A string "3" under an int field throws.
            data.store_type = (int)plist["store_type"];
            data.hud_icon = (string)plist["hud_icon"];
            data.name = (string)plist["name"];
            data.appear_type = (int)plist["appear_type"];
            data.appear_value = (int)plist["appear_value"];
            data.ratio = (int)plist["ratio"];
            data.priority = (int)plist["priority"];

            // Parsed with the invariant culture, so the device locale does not change the
            // result.
            data.start_time = Convert.ToDateTime((string)plist["start_time"], System.Globalization.CultureInfo.InvariantCulture);
            data.end_time = Convert.ToDateTime((string)plist["end_time"], System.Globalization.CultureInfo.InvariantCulture);

            List<object> productIds = (List<object>)plist["product_id"];
            data.product_ids = new List<int>();
            foreach (var id in productIds)
            {
                // Going through ToString accepts both 5 and "5". An empty list gives an empty
                // product_ids.
                data.product_ids.Add(int.Parse(id.ToString()));
            }

            return data;
        }
    }
}
