/*
 * Builds a table of store banners keyed by numeric id. Each banner has a store type, an image
 * name, a priority, a start and end time and a list of product ids. The constructor reads the
 * "store_banner" text asset from the "banner" bundle through the AssetBundleDownLoader singleton
 * and passes it to the base loadTextAsset. Load(PList) then turns each entry into a
 * StoreBannerData.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;
using PelbeLor.Library;

namespace WelriMex.Logic
{
    [Serializable]
    public class StoreBannerDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store_banner";

        Dictionary<int, StoreBannerData> m_storeBannerDataDict;

        public StoreBannerDataStorage(string path)
        {
			// The as-cast leaves _ta null if the returned asset is not a TextAsset.
			UnityEngine.TextAsset _ta = TMonoSingleton<AssetBundleDownLoader>.Instance.GetAsset<UnityEngine.TextAsset>("banner", m_kPlistFileName) as UnityEngine.TextAsset;
			loadTextAsset(_ta);
        }

        public Dictionary<int, StoreBannerData> StoreBannerDataDict
        {
            get
            {
                return m_storeBannerDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_storeBannerDataDict = new Dictionary<int, StoreBannerData>();

            foreach (var pair in plist)
            {
                // A non-numeric or repeated key throws and stops the load.
                int key = int.Parse(pair.Key);
                m_storeBannerDataDict.Add(key, StoreBannerData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [Serializable]
    public class StoreBannerData
    {
        public int store_type { get; set; }
        public string store_image { get; set; }
        public int priority { get; set; }

        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }

        public List<int> product_ids;

        /// <summary>
        /// Times are parsed with Convert.ToDateTime in the invariant culture and no explicit time
        /// zone, so the result does not depend on the device locale.
        /// </summary>
        public static StoreBannerData LoadFromPlist(PList plist)
        {
            StoreBannerData data = new StoreBannerData();
            data.store_type = (int)plist["store_type"];
            data.store_image = (string)plist["store_image"];
            data.priority = (int)plist["priority"];

            data.start_time = Convert.ToDateTime((string)plist["start_time"], System.Globalization.CultureInfo.InvariantCulture);
            data.end_time = Convert.ToDateTime((string)plist["end_time"], System.Globalization.CultureInfo.InvariantCulture);

            // "product_id" must be a list. Each element goes through ToString and int.Parse, so
            // both the number 42 and the string "42" give 42, while text that is not a whole
            // number throws.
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
