/*
 * Loads the guild_value plist on construction and keeps the single GuildValueData built from the
 * whole file.
 */
using System;
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildValueDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "guild_value";
		private GuildValueData m_guildValueData;
		public GuildValueDataStorage(string path)
		{
			Load<GuildValueDataStorage>(path + m_kPlistFileName);
		}

		public GuildValueData GuildValueData
		{
			get { return m_guildValueData;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			// This is a static call through the type, which shares its name with the property
			// above.
			m_guildValueData = GuildValueData.LoadFromPlist(plist);
		}
	}

}
