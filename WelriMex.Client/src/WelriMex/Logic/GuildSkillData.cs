/*
 * Builds one guild skill from a plist dictionary: its name and icon, plus a per-level table read
 * from the guild_skill_level array and keyed by each element's skill_level.
 */
using System;

namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildSkillData {

		public string skill_name {get; set;}
		public string icon {get; set;}

		public System.Collections.Generic.Dictionary<int, GuildSkillLevelData> guildSkillLevelDataDict;

		public static GuildSkillData LoadFromPlist(WelriMex.Data.PList plist)
		{
			GuildSkillData load_data = new GuildSkillData();
			load_data.skill_name = (string)plist["skill_name"];
			load_data.icon = (string)plist["icon"];

			load_data.guildSkillLevelDataDict = new System.Collections.Generic.Dictionary<int, GuildSkillLevelData>();
			foreach(object loaded_data in (System.Collections.Generic.List<object>)plist["guild_skill_level"])
			{
				GuildSkillLevelData temp_data = WelriMex.Data.DataUtility<GuildSkillLevelData>.LoadFromPlist((WelriMex.Data.PList)loaded_data);
				// Two array elements with the same skill_level make Add throw ArgumentException.
				load_data.guildSkillLevelDataDict.Add(temp_data.skill_level, temp_data);
			}

			return load_data;
		}
	}
}
