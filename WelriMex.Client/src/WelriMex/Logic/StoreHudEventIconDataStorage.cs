/*
 * Builds a table of store HUD icon entries, keyed by numeric id, from the "store_hud_promo" text
 * asset. The constructor fetches that asset from the same "banner" bundle that the banner table
 * uses. Each entry carries a store type, icon and name strings, ratio and priority numbers, a time
 * window and product ids. Load(PList) makes a new dictionary and fills it through
 * StoreHudEventIconData.LoadFromPlist.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;
using PelbeLor.Library;

namespace WelriMex.Logic
{
    [Serializable]
    public class StoreHudEventIconDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store_hud_promo";

        Dictionary<int, StoreHudEventIconData> m_storeHudEventIconDataDict;

        public StoreHudEventIconDataStorage(string path)
        {
			// If the fetched asset is not a TextAsset, the as-cast hands loadTextAsset a null.
			UnityEngine.TextAsset _ta = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<UnityEngine.TextAsset>("banner", m_kPlistFileName) as UnityEngine.TextAsset;
			loadTextAsset(_ta);
        }

        /// <summary>
        /// The getter returns the same dictionary object that Load filled, so edits made by a
        /// caller affect every reader.
        /// </summary>
        public Dictionary<int, StoreHudEventIconData> StoreHudEventIconDataDict
        {
            get
            {
                return m_storeHudEventIconDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_storeHudEventIconDataDict = new Dictionary<int, StoreHudEventIconData>();
            foreach (var pair in plist)
            {
                // A non-numeric key throws, and keys that parse to the same id make Add throw.
                int key = int.Parse(pair.Key);

                m_storeHudEventIconDataDict.Add(key, StoreHudEventIconData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [Serializable]
    public class StoreHudEventIconData
    {
        public int store_type { get; set; }
        public string hud_icon { get; set; }
        public string name { get; set; }
        public int ratio { get; set; }
        public int priority { get; set; }

        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }

        public List<int> product_ids;

        /// <summary>
        /// Loaded like StoreBannerData, plus name and ratio. The dates follow the same
        /// invariant-culture parsing.
        /// </summary>
        public static StoreHudEventIconData LoadFromPlist(PList plist)
        {
            StoreHudEventIconData data = new StoreHudEventIconData();
            data.store_type = (int)plist["store_type"];
            data.hud_icon = (string)plist["hud_icon"];
            data.name = (string)plist["name"];
            data.ratio = (int)plist["ratio"];
            data.priority = (int)plist["priority"];

            data.start_time = Convert.ToDateTime((string)plist["start_time"], System.Globalization.CultureInfo.InvariantCulture);
            data.end_time = Convert.ToDateTime((string)plist["end_time"], System.Globalization.CultureInfo.InvariantCulture);

            // Each product id passes through ToString and int.Parse, so the list may hold stored
            // ints or numeric strings. An empty list gives an empty product_ids.
            List<object> productIds = (List<object>)plist["product_id"];
            data.product_ids = new List<int>();
            foreach (var id in productIds)
            {
                data.product_ids.Add(int.Parse(id.ToString()));
            }

            return data;
        }
    }
}
