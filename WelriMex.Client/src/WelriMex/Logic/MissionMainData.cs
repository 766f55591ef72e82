/*
 * Builds one main mission entry from a plist dictionary: its name, the mission_reward number, and
 * a missions list that starts with the mission_1 to mission_4 columns in that order.
 */
using System;

namespace WelriMex.Logic {
	[System.Serializable]
	public class MissionMainData {

		public string name {get; set;}
		public System.Collections.Generic.List<int> missions;
		public int mission_reward;
		
		public static MissionMainData LoadFromPlist(WelriMex.Data.PList plist)
		{
			MissionMainData load_data = new MissionMainData();

			load_data.name = (string)plist["name"];
			// Each (int) cast unboxes and throws InvalidCastException unless the value is a boxed
			// int.
			load_data.mission_reward = (int)plist["mission_reward"];
			
			load_data.missions = new System.Collections.Generic.List<int>();
			load_data.missions.Add((int)plist["mission_1"]);
			load_data.missions.Add((int)plist["mission_2"]);
			load_data.missions.Add((int)plist["mission_3"]);
			load_data.missions.Add((int)plist["mission_4"]);
			load_data.missions.Add((int)plist["mission_reward"]);

			return load_data;
		}
	}
}
