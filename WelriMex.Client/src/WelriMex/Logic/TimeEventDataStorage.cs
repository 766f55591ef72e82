/*
 * Loads the "time_event" plist into a dictionary of TimeEventData keyed by integer id. The
 * constructor passes the folder path joined to the file name to the base Load<T>. The Load(PList)
 * override replaces the dictionary on each call.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(TimeEventDataStorage), "time_event")]
    public class TimeEventDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "time_event";
        #region cache data
        private Dictionary<int, TimeEventData> m_timeEventDataDict;

        #endregion

        #region ctor

        public TimeEventDataStorage(string path)
        {
            Load<TimeEventDataStorage>(path + m_kPlistFileName, true);
        }

        #endregion

        #region easy access

        public Dictionary<int, TimeEventData> TimeEventDataDict
        {
            get { return m_timeEventDataDict; }
        }

        #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_timeEventDataDict = new Dictionary<int, TimeEventData>();

            foreach (KeyValuePair<string, object> keyValue in plist)
            {
                // Keys must be integer text and each value a dictionary; a key that is not a
                // number throws FormatException, and two keys that parse to the same id throw from
                // Add.
                var idx = int.Parse(keyValue.Key);
                m_timeEventDataDict.Add(idx, TimeEventData.LoadFromPlist((PList)keyValue.Value));
            }
        }
        #endregion
    }
}
