/*
 * Loads the infinite-mode battle table. The storage's Load override parses each top-level key as
 * an int and stores one BattleInfiniteData per row. Each row reads its scalar fields, four preview
 * monster slots and a wave dictionary built by WaveData.LoadFromPlist. Unlike the story and raid
 * tables there is no chapter level: each row is a single stage. Non-integer keys make int.Parse
 * throw and repeated keys make Dictionary.Add throw.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class BattleInfiniteDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "battle_infinite";
		
		private Dictionary<int, BattleInfiniteData> m_battleInfiniteDataDict;
		public Dictionary<int, BattleInfiniteData> BattleInfiniteDataDict { get { return m_battleInfiniteDataDict; } }
		
		public BattleInfiniteDataStorage(string path)
		{
			// Concatenated without a separator, so the path has to end in one: "Data/" gives
			// "Data/battle_infinite".
			Load<BattleInfiniteDataStorage>(path + m_kPlistFileName, true);
		}
		
		public override void Load(PList plist)
		{
			m_battleInfiniteDataDict = new Dictionary<int, BattleInfiniteData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_battleInfiniteDataDict.Add(key, BattleInfiniteData.LoadFromPlist((PList)keyValue.Value));
			}
		}
	}

	[System.Serializable]
	public class BattleInfiniteData
	{
		public string stage_name;
		public int energy;
		public int view_boss;
		public List<int> view_monList;
		public int wave_num;
		public int clear_reward;

		public int battle_background;
		public int player_exp;
		public int character_exp;

		public Dictionary<int, WaveData> waveList;
		public int enemy_atk;

		public BattleInfiniteData() { }

		public static BattleInfiniteData LoadFromPlist(PList plist)
		{
			var instance = new BattleInfiniteData();

			instance.stage_name = (string)plist["stage_name"];
			instance.energy = (int)plist["energy"];
			instance.wave_num = (int)plist["wave_num"];
			instance.view_boss = (int)plist["view_boss"];
			instance.clear_reward = (int)plist["clear_reward"];

			instance.battle_background = (int)plist["battle_background"];
			instance.player_exp = (int)plist["player_exp"];
			instance.character_exp = (int)plist["character_exp"];
			
			// Four preview slots, view_mon1 to view_mon4, kept in order with zero values included.
			instance.view_monList = new List<int>();
			instance.view_monList.Add((int)plist["view_mon1"]);
			instance.view_monList.Add((int)plist["view_mon2"]);
			instance.view_monList.Add((int)plist["view_mon3"]);
			instance.view_monList.Add((int)plist["view_mon4"]);
			
			// Wave keys are parsed from the plist's string keys, so "1" becomes wave 1, and a
			// repeated key throws.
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
}
