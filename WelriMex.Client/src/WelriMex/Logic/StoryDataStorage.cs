/*
 * Loads the "battle_storytelling" plist into a dictionary of StoryData keyed by integer id. The
 * constructor passes the folder path joined to the file name to the base Load<T>. The Load(PList)
 * override rebuilds the dictionary from the top-level entries.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(StoryDataStorage), "battle_storytelling")]
    public class StoryDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "battle_storytelling";
        #region cache data
        private Dictionary<int, StoryData> m_storyData;

        #endregion

        #region ctor

        public StoryDataStorage(string path)
        {
            Load<StoryDataStorage>(path + m_kPlistFileName, true);
        }

        #endregion

        #region easy access

        public Dictionary<int, StoryData> StoryDataDict
        {
            get { return m_storyData; }
        }

        #endregion

        #region implement abstract interface

        public override void Load(PList plist)
        {
            m_storyData = new Dictionary<int, StoryData>();
            foreach (KeyValuePair<string, object> keyValue in plist)
            {
                // Top-level keys must be integer text; int.Parse throws FormatException otherwise,
                // and Add throws when two keys parse to the same number, such as "7" and "07".
                var idx = int.Parse(keyValue.Key);
                m_storyData.Add(idx, StoryData.LoadFromPlist((PList)keyValue.Value));
            }
        }

        #endregion
    }
}
