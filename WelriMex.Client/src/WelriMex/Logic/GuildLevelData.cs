/*
 * Builds one guild level row from a plist dictionary by copying five integer fields and gathering
 * the four skill level columns into skillList.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildLevelData {

		public int exp {get; set;}
		public int member_max {get; set;}
		public int store_slot_num {get; set;}
		/// <summary>
		/// Index 0 holds skill1_level and index 3 holds skill4_level.
		/// </summary>
		public System.Collections.Generic.List<int> skillList;
		public int guild_raid_enter_count {get; set;}
		public int store_id {get; set;}
		public static GuildLevelData LoadFromPlist(WelriMex.Data.PList plist)
		{
			GuildLevelData data = new GuildLevelData();
			// Each (int) cast unboxes, so the plist value must be a boxed int; any other boxed
			// type throws InvalidCastException.
			data.exp = (int)plist["exp"];
			data.member_max = (int)plist["member_max"];
			data.store_slot_num = (int)plist["store_slot_num"];
			data.guild_raid_enter_count = (int)plist["guild_raid_enter_count"];
			data.store_id = (int)plist["store_id"];
			data.skillList = new System.Collections.Generic.List<int>();
			data.skillList.Add((int)plist["skill1_level"]);
			data.skillList.Add((int)plist["skill2_level"]);
			data.skillList.Add((int)plist["skill3_level"]);
			data.skillList.Add((int)plist["skill4_level"]);
			return data;
		}
	}
}
