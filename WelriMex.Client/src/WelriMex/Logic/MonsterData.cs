/*
 * Builds one monster from a plist dictionary in three steps. It copies the scalar fields by key,
 * turns the nested monster_motion dictionary into float lists keyed by integer, and groups the
 * monster_pattern array by pattern number. Entries that share a pattern number accumulate in one
 * list instead of colliding.
 */
using System;

namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterData {

		public string name {get; set;}
		public string desc {get; set;}
		public string portrait {get; set;}
		public int monster_type {get; set;}
		public string texture {get; set;}
		public int appear_effect {get; set;}
		public int motion_sound {get; set;}
		public int motion_scale {get; set;}
		public int texture_reverse {get; set;}

		public string assetname {get; set;}
		public string portraitassetname {get; set;}

		/// <summary>
		/// The key is the pattern number; each tuple pairs a pattern row with that row's prob,
		/// copied out as Item2.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Tuple<MonsterPatternData, int>>> patternData {get; set;}
		/// <summary>
		/// The key is the outer monster_motion key; the list holds the inner values with their
		/// inner keys dropped.
		/// </summary>
		public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<float>> motionData {get; set;}
		
		public static MonsterData LoadFromPlist(WelriMex.Data.PList plist)
		{
			MonsterData load_data = new MonsterData();

			load_data.name = (string)plist["name"];
			load_data.desc = (string)plist["desc"];
			load_data.portrait = (string)plist["portrait"];
			load_data.monster_type = (int)plist["monster_type"];
			load_data.texture = (string)plist["texture"];
			load_data.appear_effect = (int)plist["appear_effect"];
			load_data.motion_sound = (int)plist["motion_sound"];
			load_data.motion_scale = (int)plist["motion_scale"];
			load_data.texture_reverse = (int)plist["texture_reverse"];
			load_data.assetname = (string)plist["assetname"];
			load_data.portraitassetname = (string)plist["portraitassetname"];

			load_data.patternData = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<System.Tuple<MonsterPatternData, int>>>();
			load_data.motionData = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<float>>();

			foreach(System.Collections.Generic.KeyValuePair<string, object> outer_motion_value in (WelriMex.Data.PList)plist["monster_motion"])
			{
				int outer_key = int.Parse(outer_motion_value.Key);
				System.Collections.Generic.List<float> float_list = new System.Collections.Generic.List<float>();
				foreach(System.Collections.Generic.KeyValuePair<string, object> inner_motion_value in (WelriMex.Data.PList)outer_motion_value.Value)
				{
					// Inner keys are neither parsed nor kept, so list position follows the order
					// in which the PList enumerates them; each value must be a boxed float.
					float_list.Add((float)inner_motion_value.Value);
				}
				load_data.motionData.Add(outer_key, float_list);
			}
			
			foreach(object loaded_pattern_data in (System.Collections.Generic.List<object>)plist["monster_pattern"])
			{
				MonsterPatternData temp_data = WelriMex.Data.DataUtility<MonsterPatternData>.LoadFromPlist((WelriMex.Data.PList)loaded_pattern_data);
				// For example, entries with pattern 1 prob 50, pattern 1 prob 30 and pattern 2
				// prob 100 give key 1 holding two tuples in that order and key 2 holding one.
				if(!load_data.patternData.ContainsKey(temp_data.pattern))
				{
					load_data.patternData.Add(temp_data.pattern, new System.Collections.Generic.List<System.Tuple<MonsterPatternData, int>>());
				}
				load_data.patternData[temp_data.pattern].Add(new System.Tuple<MonsterPatternData, int>(temp_data, temp_data.prob));
			}

			return load_data;
		}
	}
}
