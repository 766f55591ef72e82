/*
 * Loads the guild_skill plist when constructed; each top-level key is parsed to an int, and its
 * dictionary value is passed to GuildSkillData.LoadFromPlist.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildSkillDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "guild_skill";
		private Dictionary<int, GuildSkillData> m_guildSkillDataDict;
		public GuildSkillDataStorage(string path)
		{
			Load<GuildSkillDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, GuildSkillData> GuildSkillDataDict
		{
			get { return m_guildSkillDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_guildSkillDataDict = new Dictionary<int, GuildSkillData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				// A non-integer key throws FormatException, and a value that is not a PList throws
				// InvalidCastException.
				m_guildSkillDataDict.Add(key, GuildSkillData.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
