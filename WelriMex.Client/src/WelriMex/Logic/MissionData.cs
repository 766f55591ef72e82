/*
 * Holds one row of the mission plist; MissionDataStorage indexes these rows by pre_mission and
 * account_level, and uses group for rows of type 3.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class MissionData {

		public int type {get; set;}
		public int group {get; set;}
		public int account_level {get; set;}
		/// <summary>
		/// MissionDataStorage leaves rows with 0 here out of its next-mission map.
		/// </summary>
		public int pre_mission {get; set;}
		public string icon {get; set;}
		public string name {get; set;}
		public string desc {get; set;}
		public int goal {get; set;}
		public int goal_ID1 {get; set;}
		public int goal_ID2 {get; set;}
		public int goal_min_value {get; set;}
		public int goal_max_value {get; set;}
		public int shortcut {get; set;}
		public int reward_ID {get; set;}
	}
}
