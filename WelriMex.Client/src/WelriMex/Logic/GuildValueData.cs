/*
 * Collects guild-wide settings from a plist where every setting is its own dictionary, and the
 * number sits under that dictionary's value key. LoadFromPlist reads each setting with the same
 * two-step lookup, outer key first and then value. It also gathers the six attendance_NN settings
 * into the ordered attendanceReward list. GuildValueDataStorage calls it once, passing the whole
 * guild_value plist.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class GuildValueData {

		public int guild_name_length {get; set;}
		public int guild_found_cost {get; set;}
		public int guild_introduce_length {get; set;}
		public int guild_notice_length {get; set;}
		public int gp_attendance {get; set;}
		public int gp_story_battle {get; set;}
		public int gp_infinity_dungeon {get; set;}
		public int gp_field_raid {get; set;}
		public int gp_guild_raid {get; set;}
		public int gp_guild_raid_deal {get; set;}
		public int gp_explore {get; set;}
		public int guild_raid_weekly_reset_day {get; set;}
		public	int guild_raid_weekly_reset_time {get; set;}
		public int guild_raid_enter_buffer_time {get; set;}
		public int guild_ranking_weekly_reset_day {get; set;}
		public int guild_ranking_weekly_reset_time {get; set;}
		public int guild_raid_default_grade {get; set;}
		public int guild_raid_use_enter_count {get; set;}
		public int guild_name_change_cost {get; set;}
		public int gp_guild_raid_max {get; set;}
		public int gp_pvp {get; set;}

		/// <summary>
		/// Six pairs in ascending order, where Item1 is the number written in the key name and
		/// Item2 is that setting's value; for example, an attendance_15 setting with value 200
		/// becomes (15, 200) at index 2.
		/// </summary>
		public System.Collections.Generic.List<System.Tuple<int, int>> attendanceReward;
		
		public static GuildValueData LoadFromPlist(WelriMex.Data.PList plist)
		{
			GuildValueData data = new GuildValueData();
			
			// Each line casts plist[name] to PList and then unboxes its value entry, so a setting
			// stored as a bare number rather than a dictionary throws InvalidCastException, as
			// does a value that is not a boxed int.
			data.guild_name_length = (int)((WelriMex.Data.PList)plist["guild_name_length"])["value"];
			data.guild_found_cost = (int)((WelriMex.Data.PList)plist["guild_found_cost"])["value"];
			data.guild_introduce_length = (int)((WelriMex.Data.PList)plist["guild_introduce_length"])["value"];
			data.guild_notice_length = (int)((WelriMex.Data.PList)plist["guild_notice_length"])["value"];

			data.attendanceReward = new System.Collections.Generic.List<System.Tuple<int, int>>();
			// Item1 comes from the literal, not from the key string, so the two must be kept in
			// step by hand: attendance_05 pairs with 5 and attendance_10 with 10.
			data.attendanceReward.Add(new System.Tuple<int, int>(5, (int)((WelriMex.Data.PList)plist["attendance_05"])["value"]));
			data.attendanceReward.Add(new System.Tuple<int, int>(10, (int)((WelriMex.Data.PList)plist["attendance_10"])["value"]));
			data.attendanceReward.Add(new System.Tuple<int, int>(15, (int)((WelriMex.Data.PList)plist["attendance_15"])["value"]));
			data.attendanceReward.Add(new System.Tuple<int, int>(20, (int)((WelriMex.Data.PList)plist["attendance_20"])["value"]));
			data.attendanceReward.Add(new System.Tuple<int, int>(25, (int)((WelriMex.Data.PList)plist["attendance_25"])["value"]));
			data.attendanceReward.Add(new System.Tuple<int, int>(30, (int)((WelriMex.Data.PList)plist["attendance_30"])["value"]));

			// These reads do not depend on each other or on the attendance list, so their order
			// does not change the result; any one failing cast aborts the whole load.
			data.gp_attendance = (int)((WelriMex.Data.PList)plist["gp_attendance"])["value"];
			data.gp_story_battle = (int)((WelriMex.Data.PList)plist["gp_story_battle"])["value"];
			data.gp_infinity_dungeon = (int)((WelriMex.Data.PList)plist["gp_infinity_dungeon"])["value"];
			data.gp_field_raid = (int)((WelriMex.Data.PList)plist["gp_field_raid"])["value"];
			data.gp_guild_raid = (int)((WelriMex.Data.PList)plist["gp_guild_raid"])["value"];
			data.gp_guild_raid_deal = (int)((WelriMex.Data.PList)plist["gp_guild_raid_deal"])["value"];
			data.gp_explore = (int)((WelriMex.Data.PList)plist["gp_explore"])["value"];
			data.guild_raid_weekly_reset_day = (int)((WelriMex.Data.PList)plist["guild_raid_weekly_reset_day"])["value"];
			data.guild_raid_weekly_reset_time = (int)((WelriMex.Data.PList)plist["guild_raid_weekly_reset_time"])["value"];
			data.guild_raid_enter_buffer_time = (int)((WelriMex.Data.PList)plist["guild_raid_enter_buffer_time"])["value"];
			data.guild_ranking_weekly_reset_day = (int)((WelriMex.Data.PList)plist["guild_ranking_weekly_reset_day"])["value"];
			data.guild_ranking_weekly_reset_time = (int)((WelriMex.Data.PList)plist["guild_ranking_weekly_reset_time"])["value"];
			data.guild_raid_default_grade = (int)((WelriMex.Data.PList)plist["guild_raid_default_grade"])["value"];
			data.guild_raid_use_enter_count = (int)((WelriMex.Data.PList)plist["guild_raid_use_enter_count"])["value"];
			data.guild_name_change_cost = (int)((WelriMex.Data.PList)plist["guild_name_change_cost"])["value"];
			data.gp_guild_raid_max = (int)((WelriMex.Data.PList)plist["gp_guild_raid_max"])["value"];
			data.gp_pvp = (int)((WelriMex.Data.PList)plist["gp_pvp"])["value"];

			return data;
		}
	}
}
