/*
 * Loads the weekly dungeon tables and finds the active schedule. BattleWeekDataStorage builds one
 * BattleWeekData per chapter. Each chapter holds entry restrictions from type_symbol and
 * type_grade and a stage dictionary of BattleWeekStageData, whose waves are read through WaveData.
 * BattleWeekScheduleDataStorage reads rows of date ranges with easy and hard ids. GetScheduleId
 * returns the key of the row whose range contains a given time, and that row holds the
 * week_easy_id and week_hard_id for it. Both Load overrides key rows by int.Parse of the plist key
 * and throw on non-integer or repeated keys.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class BattleWeekDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "battle_week";
		
		private Dictionary<int, BattleWeekData> m_battleWeekDataDict;
		public Dictionary<int, BattleWeekData> BattleWeekDataDict { get { return m_battleWeekDataDict; } }
		
		public BattleWeekDataStorage(string path)
		{
			// Plain concatenation, so the path needs a trailing separator before "battle_week".
			Load<BattleWeekDataStorage>(path + m_kPlistFileName, true);
		}

		public override void Load(PList plist)
		{
			m_battleWeekDataDict = new Dictionary<int, BattleWeekData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_battleWeekDataDict.Add(key, BattleWeekData.LoadFromPlist((PList)keyValue.Value));
			}
		}
	}

	[System.Serializable]
	public class BattleWeekData
	{
		public string chapter_name;
		public int chapter_background;

		public Dictionary<int, BattleWeekStageData> stageList;
		/// <summary>
		/// Each entry is a pair of (kind, value): kind 1 for a type_symbol entry and kind 2 for a
		/// type_grade entry, with all symbols first and then all grades, each in list order.
		/// </summary>
		public List<Tuple<int, int>> restriction;

		public BattleWeekData() { }

		public static BattleWeekData LoadFromPlist(PList plist)
		{
			var instance = new BattleWeekData();
			instance.chapter_name = (string)plist["chapter_name"];
			instance.chapter_background = (int)plist["chapter_background"];
			
			// 스테이지 별 시보드 데이터
			instance.stageList = new Dictionary<int, BattleWeekStageData>();
			instance.restriction = new List<Tuple<int, int>>();

			// A foreach with an int loop variable over a List<object> unboxes each element, so
			// every entry has to be a boxed int or the cast throws. With type_symbol [3] and
			// type_grade [4, 5], restriction becomes (1,3), (2,4), (2,5).
			foreach (int typeSymbol in (List<object>)plist["type_symbol"])
			{
				instance.restriction.Add(new Tuple<int, int>(1, typeSymbol));
			}

			foreach (int typeGrade in (List<object>)plist["type_grade"])
			{
				instance.restriction.Add(new Tuple<int, int>(2, typeGrade));
			}

			foreach (var keyValue in (PList)plist["battle_week_stage"])
			{
				int key = int.Parse(keyValue.Key);
				instance.stageList.Add(key, BattleWeekStageData.LoadFromPlist((PList)keyValue.Value));
			}
			
			return instance;
		}
	}
	
	[System.Serializable]
	public class BattleWeekStageData
	{
		public string stage_name;
		public int view_boss;
		public List<int> view_monList;
		public List<int> view_rewardList;
		public int wave_num;
		public int clear_gold_min;
		public int clear_gold_max;

		public List<Tuple<int, int>> rewardBox;

		public int battle_background;
		public int player_exp;
		public int character_exp;

		public Dictionary<int, WaveData> waveList;
		public int enemy_atk;

		public BattleWeekStageData() { }

		public static BattleWeekStageData LoadFromPlist(PList plist)
		{
			var instance = new BattleWeekStageData();
			instance.stage_name = (string)plist["stage_name"];
			instance.wave_num = (int)plist["wave_num"];
			instance.view_boss = (int)plist["view_boss"];
			instance.player_exp = (int)plist["player_exp"];
			instance.character_exp = (int)plist["character_exp"];

			instance.view_monList = new List<int>();
			instance.view_monList.Add((int)plist["view_mon1"]);
			instance.view_monList.Add((int)plist["view_mon2"]);
			instance.view_monList.Add((int)plist["view_mon3"]);
			instance.view_monList.Add((int)plist["view_mon4"]);
			
			// Three reward preview slots here, view_reward1 to view_reward3, where the story and
			// raid stages read five.
			instance.view_rewardList = new List<int>();
			instance.view_rewardList.Add((int)plist["view_reward1"]);
			instance.view_rewardList.Add((int)plist["view_reward2"]);
			instance.view_rewardList.Add((int)plist["view_reward3"]);
			
			instance.clear_gold_min = (int)plist["clear_gold_min"];
			instance.clear_gold_max = (int)plist["clear_gold_max"];
			
			// Index 0 is (normal_box, normal_box_prob) and index 1 is (rare_box, rare_box_prob);
			// position is the only thing that tells the two boxes apart.
			instance.rewardBox = new List<Tuple<int, int>>();
			instance.rewardBox.Add(new Tuple<int, int>((int)plist["normal_box"], (int)plist["normal_box_prob"]));
			instance.rewardBox.Add(new Tuple<int, int>((int)plist["rare_box"], (int)plist["rare_box_prob"]));
			
			instance.battle_background = (int)plist["battle_background"];
			
			instance.waveList = new Dictionary<int, WaveData>();
			foreach (var keyValue in (PList)plist["wave"])
			{
				int key = int.Parse(keyValue.Key);
				instance.waveList.Add(key, WaveData.LoadFromPlist((PList)keyValue.Value));
			}

			instance.enemy_atk = (int)plist["enemy_atk"];
			
			return instance;
		}
	}
	
	/// <summary>
	/// Schedules map date ranges to weekly easy and hard ids. This one is not marked Serializable.
	/// </summary>
	public class BattleWeekScheduleDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "battle_week_schedule";
		
		private Dictionary<int, BattleWeekScheduleData> m_battleWeekScheduleDataDict;
		public Dictionary<int, BattleWeekScheduleData> BattleWeekScheduleDataDict { get { return m_battleWeekScheduleDataDict; } }
		
		public BattleWeekScheduleDataStorage(string path)
		{
			Load<BattleWeekScheduleDataStorage>(path + m_kPlistFileName, true);
		}
		
		public override void Load(PList plist)
		{
			m_battleWeekScheduleDataDict = new Dictionary<int, BattleWeekScheduleData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_battleWeekScheduleDataDict.Add(key, BattleWeekScheduleData.LoadFromPlist((PList)keyValue.Value));
			}
		}

		/// <summary>
		/// Linear search for the first row with start_date &lt;= referenceTime &lt; end_date. The
		/// end is exclusive, so a time equal to one row's end_date can only match a row that starts
		/// at that instant. It returns 0 when no row matches, so a row keyed 0 cannot be told apart
		/// from no match. DateTime comparison looks only at ticks and ignores Kind, so
		/// referenceTime has to be in the same time zone as the table's strings. If ranges overlap,
		/// the row returned depends on the dictionary's enumeration order.
		/// </summary>
		public int GetScheduleId(DateTime referenceTime)
		{
			foreach (var keyValue in m_battleWeekScheduleDataDict)
			{
				if (referenceTime >= keyValue.Value.start_date && referenceTime < keyValue.Value.end_date)
				{
					return keyValue.Key;
				}
			}

			return 0;
		}
	}

	[System.Serializable]
	public class BattleWeekScheduleData
	{
		/// <summary>
		/// Inclusive start of the range tested by GetScheduleId; end_date is its exclusive end.
		/// </summary>
		public DateTime start_date;
		public DateTime end_date;
		public int week_easy_id;
		public int week_hard_id;

		public BattleWeekScheduleData() { }
		
		public static BattleWeekScheduleData LoadFromPlist(PList plist)
		{
			var instance = new BattleWeekScheduleData();
			// Convert.ToDateTime parses with the invariant culture, and the resulting Kind is
			// Unspecified.
			instance.start_date = Convert.ToDateTime((string)plist["start_date"], System.Globalization.CultureInfo.InvariantCulture);
			instance.end_date = Convert.ToDateTime((string)plist["end_date"], System.Globalization.CultureInfo.InvariantCulture);
			instance.week_easy_id = (int)plist["week_easy_id"];
			instance.week_hard_id = (int)plist["week_hard_id"];
			return instance;
		}
	}
}
