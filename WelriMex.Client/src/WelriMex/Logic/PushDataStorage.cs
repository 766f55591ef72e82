/*
 * Reads the push plist into a table keyed by integer id, each holding a message string and an icon
 * name filled by DataUtility from the nested dictionary.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class PushDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "push";
        private Dictionary<int, PushData> m_pushDataDict;

        public PushDataStorage(string path)
        {
            Load<PushDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, PushData> PushDataDict
        {
            get { return m_pushDataDict; }
        }

        public override void Load(PList plist)
        {
            m_pushDataDict = new Dictionary<int, PushData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // A non-integer key, a repeated parsed key or a value that is not a dictionary
                // throws and aborts the load.
                m_pushDataDict.Add(key, DataUtility<PushData>.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class PushData
    {
        public string message { get; set; }
        public string icon { get; set; }
    }
}
