/*
 * Builds one monster card from a plist dictionary. It first copies the scalar fields by key, then
 * builds gradeData from the monster_card_grade array, turning each element into a
 * MonsterCardGradeData keyed by its grade.
 */
using System;

namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterCardData {

		public string name;
		public int symbol;
		public int base_grade;
		public int max_grade;
		public string texture;
		public string portrait;
		public int show_in_guide;
		public int monster_id;

		// gradeData
		public System.Collections.Generic.Dictionary<int, MonsterCardGradeData> gradeData;

		public int base_equipment;
		public string assetname;
		public string portraitassetname;
		
		public static MonsterCardData LoadFromPlist(WelriMex.Data.PList plist)
		{
			MonsterCardData load_data = new MonsterCardData();

			load_data.name = (string)plist["name"];
			// String fields use (string) casts, which throw InvalidCastException on a non-string
			// value but let null through; int fields unbox and need a boxed int.
			load_data.show_in_guide = (int)plist["show_in_guide"];
			load_data.symbol = (int)plist["symbol"];
			load_data.base_grade = (int)plist["base_grade"];
			load_data.max_grade = (int)plist["max_grade"];
			load_data.texture = (string)plist["texture"];
			load_data.portrait = (string)plist["portrait"];
			load_data.monster_id = (int)plist["monster_id"];

			load_data.base_equipment = (int)plist["base_equipment"];
			load_data.assetname = (string)plist["assetname"];
			load_data.portraitassetname = (string)plist["portraitassetname"];

			load_data.gradeData = new System.Collections.Generic.Dictionary<int, MonsterCardGradeData>();
			foreach(object loaded_data in (System.Collections.Generic.List<object>)plist["monster_card_grade"])
			{
				MonsterCardGradeData temp_data = WelriMex.Data.DataUtility<MonsterCardGradeData>.LoadFromPlist((WelriMex.Data.PList)loaded_data);
				// Each array element must carry a distinct grade, or Add throws ArgumentException.
				load_data.gradeData.Add(temp_data.grade, temp_data);
			}

			return load_data;
		}
	}
}
