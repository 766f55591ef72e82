/*
 * Loads character definitions. The storage keys each row by the integer form of its plist key, and
 * CharacterData.LoadFromPlist reads names, costs, six attack sounds with their delays, a death
 * sound, two skill ids and per-motion combo timings. Delays are stored as whole milliseconds and
 * converted to seconds on load.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class CharacterDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "char";
		
		private Dictionary<int, CharacterData> m_characterDataDict;
		public Dictionary<int, CharacterData> CharacterDataDict { get { return m_characterDataDict; } }
		
		public CharacterDataStorage(string path)
		{
			Load<CharacterDataStorage>(path + m_kPlistFileName, true);
		}

		public override void Load(PList plist)
		{
			m_characterDataDict = new Dictionary<int, CharacterData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_characterDataDict.Add(key, CharacterData.LoadFromPlist((PList)keyValue.Value));
			}
		}

	}

	[System.Serializable]
	public class CharacterData
	{
		public string name { get; set; }
		public string desc { get; set; }
		
		public int gold_cost { get; set; }
		public int cash_cost { get; set; }
		
		/// <summary>
		/// Keys 0 to 5 map to s_atk0 through s_atk5, and attackSoundDelayDict uses the same keys
		/// for d_atk0 through d_atk5.
		/// </summary>
		public Dictionary<int, string> attackSoundDict;
		public Dictionary<int, float> attackSoundDelayDict;

		public string dieSound;
		public float dieSoundDelay;

		/// <summary>
		/// Maps each motion key from char_motion to the list of that motion's timing values; the
		/// inner keys are dropped and only their values are kept.
		/// </summary>
		public Dictionary<int, List<float>> comboTimeDic;

		public int level_limit { get; set; }
		
		public List<int> skillList;


		public int free { get; set; }
		
		
		public CharacterData() {}
		
		public static CharacterData LoadFromPlist(PList plist)
		{
			var instance = new CharacterData();
			
			instance.name = (string)plist["name"];
			instance.desc = (string)plist["desc"];
			
			instance.attackSoundDict = new Dictionary<int, string>();
			instance.attackSoundDict.Add(0, (string)plist["s_atk0"]);
			instance.attackSoundDict.Add(1, (string)plist["s_atk1"]);
			instance.attackSoundDict.Add(2, (string)plist["s_atk2"]);
			instance.attackSoundDict.Add(3, (string)plist["s_atk3"]);
			instance.attackSoundDict.Add(4, (string)plist["s_atk4"]);
			instance.attackSoundDict.Add(5, (string)plist["s_atk5"]);

			instance.attackSoundDelayDict = new Dictionary<int, float>();
			// The delay is read as an int and scaled by 0.001f, turning milliseconds into seconds,
			// so 250 becomes 0.25f. A value stored as a boxed float would fail this (int) unboxing
			// cast.
			instance.attackSoundDelayDict.Add(0, (int)plist["d_atk0"]*0.001f);
			instance.attackSoundDelayDict.Add(1, (int)plist["d_atk1"]*0.001f);
			instance.attackSoundDelayDict.Add(2, (int)plist["d_atk2"]*0.001f);
			instance.attackSoundDelayDict.Add(3, (int)plist["d_atk3"]*0.001f);
			instance.attackSoundDelayDict.Add(4, (int)plist["d_atk4"]*0.001f);
			instance.attackSoundDelayDict.Add(5, (int)plist["d_atk5"]*0.001f);
			
			instance.dieSound = (string)plist["s_die"];
			instance.dieSoundDelay = (int)plist["d_die"]*0.001f;
			
			instance.gold_cost = (int)plist["gold_cost"];
			instance.cash_cost = (int)plist["cash_cost"];

			instance.level_limit = (int)plist["level_limit"];

			instance.free = (int)plist["free"];

			instance.comboTimeDic = new Dictionary<int, List<float>>();
			instance.skillList = new List<int>();
			// Exactly two skill ids, skill1 then skill2, kept even when zero.
			instance.skillList.Add((int)plist["skill1"]);
			instance.skillList.Add((int)plist["skill2"]);

			object obj = plist["char_motion"];
			foreach (var keyValue in (PList)obj)
			{
				int key = int.Parse(keyValue.Key);
				
				List<float> list = new List<float>();
				PList plistValue = (PList)keyValue.Value;
				// Each value is unboxed with (float), so it has to be stored as a boxed float; a
				// boxed int or double throws InvalidCastException. The list follows the inner
				// PList's enumeration order.
				foreach (var keyValue2 in (PList)keyValue.Value)
				{
					list.Add((float)keyValue2.Value);
				}
				
				instance.comboTimeDic.Add(key, list);
			}

			return instance;
		}
	}
}
