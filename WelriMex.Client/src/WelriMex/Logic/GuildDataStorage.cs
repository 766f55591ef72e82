/*
 * Loads per-level guild settings from the guild property list into a dictionary keyed by the
 * integer form of each entry key. Each entry value is handed to GuildLevelData.LoadFromPlist.
 */
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable()]
    public class GuildDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "guild";
        Dictionary<int, GuildLevelData> m_guildLevelDataDict;
        public Dictionary<int, GuildLevelData> GuildLevelDataDict { get { return m_guildLevelDataDict; } }

        public GuildDataStorage(string path)
        {

            Load<GuildDataStorage>(path + m_kPlistFileName, true);

        }

        public override void Load(PList plist)
        {
            m_guildLevelDataDict = new Dictionary<int, GuildLevelData>();

            foreach(var element in plist)
            {
                // A non-numeric key makes int.Parse throw, and two keys that parse to the same
                // number make Add throw.
                int idx = int.Parse(element.Key);
                m_guildLevelDataDict.Add(idx, GuildLevelData.LoadFromPlist((PList)element.Value));
            }
        }
    }
}
