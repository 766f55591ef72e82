/*
 * Loads the "vip" plist into VipData records keyed by level and keeps the highest level key. Each
 * VipData reads its text fields and charge, then builds its benefits from the "benefit" array
 * through VipBenefitData.LoadFromPlist. Benefits are stored by benefit_type. Everything is rebuilt
 * on each Load call.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(VipDataStorage), "vip")]
    public class VipDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "vip";
        #region cache data

        private Dictionary<int, VipData> m_vipDataDict;
        /// <summary>
        /// The largest level key, not the number of levels.
        /// </summary>
        private int m_maxVipLevel;
        #endregion

        #region ctor

        public VipDataStorage(string path)
        {
            Load<VipDataStorage>(path + m_kPlistFileName, true);
        }
        #endregion

        #region easy access

        public Dictionary<int, VipData> VipDataDict
        {
            get { return m_vipDataDict; }
        }

        public int MaxVipLevel
        {
            get { return m_maxVipLevel; }
        }

        #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_vipDataDict = new Dictionary<int, VipData>();
            // Starting from 0 means an empty plist or one with only negative keys gives 0; keys 0,
            // 1, 2 and 5 give 5.
            int maxVipLevel = 0;
            foreach (KeyValuePair<string, object> kvp in plist)
            {
                var idx = int.Parse(kvp.Key);
                m_vipDataDict.Add(idx, VipData.LoadFromPlist((PList)kvp.Value));
                maxVipLevel = Math.Max(maxVipLevel, idx);
            }

            m_maxVipLevel = maxVipLevel;
        }

        #endregion
    }

    [Serializable]
    public class VipData
    {
        public string name { get; set; }
        public string desc { get; set; }
        public string icon { get; set; }
        public int charge { get; set; }

        public Dictionary<int, VipBenefitData> benefitData { get; set; }

        public static VipData LoadFromPlist(PList plist)
        {
            VipData vipData = new VipData();

            vipData.name = (string)plist["name"];
            vipData.desc = (string)plist["desc"];
            vipData.icon = (string)plist["icon"];
            vipData.charge = (int)plist["charge"];
            vipData.benefitData = new Dictionary<int, VipBenefitData>();

            var benefit = (List<object>)plist["benefit"];

            // The "benefit" array elements must be dictionaries; other element types throw on the
            // foreach cast.
            foreach (PList item in benefit)
            {
                var benefitData = VipBenefitData.LoadFromPlist(item);
                // Benefits are keyed by benefit_type, so two benefits in one level with the same
                // type make Add throw ArgumentException.
                vipData.benefitData.Add(benefitData.benefit_type, benefitData);
            }

            return vipData;
        }
    }

    [Serializable]
    public class VipBenefitData
    {
        public int count { get; set; }
        public int benefit_group { get; set; }
        public int benefit_type { get; set; }
        public int benefit_value { get; set; }
        public string benefit_desc { get; set; }
        public int benefit_cost { get; set; }

        public static VipBenefitData LoadFromPlist(PList plist)
        {
            return new VipBenefitData
            {
                count = (int)plist["count"],
                benefit_group = (int)plist["benefit_group"],
                benefit_type = (int)plist["benefit_type"],
                benefit_value = (int)plist["benefit_value"],
                benefit_desc = (string)plist["benefit_desc"],
                benefit_cost = (int)plist["benefit_cost"],
            };
        }
    }
}
