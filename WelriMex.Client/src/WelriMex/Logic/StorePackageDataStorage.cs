/*
 * Loads the "store_package" table into package records keyed by integer id.
 * StorePackageData.LoadFromPlist copies the scalar fields and the time window by hand. It then
 * turns each element of the "store_package_contents" list into a StorePackageContentData through
 * the generic DataUtility loader. The result is one dictionary of packages, each holding its
 * contents in list order.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    public class StorePackageDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store_package";

        Dictionary<int, StorePackageData> m_storePackageDataDict;

        public StorePackageDataStorage(string path)
        {
            // The path is joined to the file name with no separator added, so it must already end
            // with one.
            Load<StorePackageDataStorage>(path + m_kPlistFileName);
        }

        /// <summary>
        /// Returns the stored dictionary itself. It is null until Load has run, and each later Load
        /// replaces it with a new one.
        /// </summary>
        public Dictionary<int, StorePackageData> StorePackageDataDict
        {
            get
            {
                return m_storePackageDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_storePackageDataDict = new Dictionary<int, StorePackageData>();
            foreach (var pair in plist)
            {
                // Keys must be whole numbers, and a repeated id makes Add throw.
                int key = int.Parse(pair.Key);
                m_storePackageDataDict.Add(key, StorePackageData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [Serializable]
    public class StorePackageData
    {
        public string name { get; set; }
        public string desc { get; set; }
        //탭 0 추천 1비추 2골드 3다이아 4VIP
        public int tab_type { get; set; }
        //팝업 
        public int appear_type { get; set; }
        public int appear_value { get; set; }
        //0 골드 1다이아
        public int buy_type { get; set; }
        public int buy_value { get; set; }
        //0은 일회성으로
        public int day { get; set; }
        public int priority { get; set; }

        public string product_img { get; set; }
        public string popup_img { get; set; }

        public DateTime start_time { get; set; }
        public DateTime end_time { get; set; }
        public int iap_id { get; set; }

        public List<StorePackageContentData> contentList;

        public static StorePackageData LoadFromPlist(PList plist)
        {
            StorePackageData data = new StorePackageData();
            data.name = (string)plist["name"];
            data.desc = (string)plist["desc"];
            data.tab_type = (int)plist["tab_type"];
            data.appear_type = (int)plist["appear_type"];
            data.appear_value = (int)plist["appear_value"];
            data.buy_type = (int)plist["buy_type"];
            data.buy_value = (int)plist["buy_value"];
            data.day = (int)plist["day"];
            data.priority = (int)plist["priority"];
            data.iap_id = (int)plist["iap_id"];

            data.product_img = (string)plist["product_img"];
            data.popup_img = (string)plist["popup_img"];

            // Invariant-culture parsing with no explicit time zone, the same as the other store
            // tables.
            data.start_time = Convert.ToDateTime((string)plist["start_time"], System.Globalization.CultureInfo.InvariantCulture);
            data.end_time = Convert.ToDateTime((string)plist["end_time"], System.Globalization.CultureInfo.InvariantCulture);

            // content data parsing
            data.contentList = new List<StorePackageContentData>();
            // The contents must be a list. An empty list leaves contentList empty, and the package
            // still loads.
            List<object> storePackageContents = (List<object>)plist["store_package_contents"];
            // The foreach casts each element to PList, so an element of any other type throws
            // InvalidCastException and the whole package fails to load.
            foreach (PList pList in storePackageContents)
            {
                // Elements are converted in list order, so contentList keeps the order of the
                // source list.
                StorePackageContentData contentData = DataUtility<StorePackageContentData>.LoadFromPlist(pList);
                data.contentList.Add(contentData);
            }

            return data;
        }
    }

    /// <summary>
    /// Has no loader of its own; its values are set through the DataUtility helper called above.
    /// </summary>
    [Serializable]
    public class StorePackageContentData
    {
        public int give_type { get; set; }
        public int give_value { get; set; }

        public int reward_type { get; set; }
        public int reward_product { get; set; }
        public int reward_count { get; set; }

        public int mail { get; set; }
    }
}
