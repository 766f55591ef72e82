/*
 * Loads the "store_summon" table into a dictionary from integer id to StoreSummonData, parsing
 * each entry with StoreSummonData.LoadFromPlist. The path is joined to the file name with no
 * separator, and a non-numeric or repeated key throws while loading.
 */
using WelriMex.Data;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    public class StoreSummonDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "store_summon";

        Dictionary<int, StoreSummonData> m_storeSummonDataDict;

        public StoreSummonDataStorage(string path)
        {
            Load<StoreSummonDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<int, StoreSummonData> StoreSummonDataDict
        {
            get
            {
                return m_storeSummonDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_storeSummonDataDict = new Dictionary<int, StoreSummonData>();
            foreach (var pair in plist)
            {
                int key = int.Parse(pair.Key);
                m_storeSummonDataDict.Add(key, StoreSummonData.LoadFromPlist((PList)pair.Value));
            }
        }
    }
}
