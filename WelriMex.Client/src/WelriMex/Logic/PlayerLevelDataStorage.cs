/*
 * Reads the player_level plist into a two-level table: the outer integer key picks a group, and
 * the inner integer key picks a record with description, icon and next. Both levels must be plist
 * dictionaries whose keys parse as integers.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class PlayerLevelDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "player_level";
        private Dictionary<int, Dictionary<int, PlayerLevelData>> m_playerLevelDataDict;

        public PlayerLevelDataStorage(string path)
        {
            Load<PlayerLevelDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, Dictionary<int, PlayerLevelData>> PlayerLevelDataDict
        {
            get { return m_playerLevelDataDict; }
        }

        public override void Load(PList plist)
        {
            m_playerLevelDataDict = new Dictionary<int, Dictionary<int, PlayerLevelData>>();
            foreach (var iter in plist)
            {
                int levelIndex = int.Parse(iter.Key);
                Dictionary<int, PlayerLevelData> playerLevelDataDict = new Dictionary<int, PlayerLevelData>();
                // A value that is not a nested dictionary throws InvalidCastException here.
                var playerLevelList = (PList)iter.Value;
                foreach (var iter2 in playerLevelList)
                {
                    int exp = int.Parse(iter2.Key);
                    // Add throws if two inner keys parse to the same number within one group.
                    playerLevelDataDict.Add(exp, PlayerLevelData.LoadFromPlist((PList)iter2.Value));
                }
                m_playerLevelDataDict.Add(levelIndex, playerLevelDataDict);
            }
        }
    }

    [System.Serializable]
    public class PlayerLevelData
    {
        public string description { get; set; }
        public string icon { get; set; }
        public int next { get; set; }

        public static PlayerLevelData LoadFromPlist(PList plist)
        {
            var playerLevelData = new PlayerLevelData();
            playerLevelData.description = (string)plist["description"];
            playerLevelData.icon = (string)plist["icon"];
            // The explicit cast unboxes, so "next" must be stored as a boxed int; a long, float or
            // string value throws.
            playerLevelData.next = (int)plist["next"];
            return playerLevelData;
        }
    }
}
