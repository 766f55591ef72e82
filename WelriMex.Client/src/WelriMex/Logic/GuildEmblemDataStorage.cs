/*
 * Loads the guild_emblem plist when constructed and maps each integer-string key to a
 * GuildEmblemData holding that entry's string value.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildEmblemDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "guild_emblem";
		private Dictionary<int, GuildEmblemData> m_guildEmblemDataDict;
		public GuildEmblemDataStorage(string path)
		{
			// path is joined with no separator, so "Data/" yields "Data/guild_emblem"; a path
			// without a trailing slash runs into the file name.
			Load<GuildEmblemDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, GuildEmblemData> GuildEmblemDataDict
		{
			get { return m_guildEmblemDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_guildEmblemDataDict = new Dictionary<int, GuildEmblemData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				GuildEmblemData value = new GuildEmblemData();
				// as yields null instead of throwing when the value is not a string.
				value.resource = pairs.Value as string;
				
				m_guildEmblemDataDict.Add(key,value);
			}
		}
	}

}
