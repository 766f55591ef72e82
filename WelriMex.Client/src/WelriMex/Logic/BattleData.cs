/*
 * Reads the guild raid table into memory. The storage's constructor hands the base loader the
 * folder path joined with the file name. Its Load override turns each top-level plist entry into a
 * BattleGuildRaidData keyed by the parsed integer key. Each chapter builds its stages from the
 * battle_guildraid_stage sub-list and records the highest stage key as the boss stage, and each
 * stage builds its waves through WaveData.LoadFromPlist, declared with the story tables. A key
 * that is not an integer string makes int.Parse throw, and a repeated key makes Dictionary.Add
 * throw, so one bad row stops the whole load.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class BattleGuildRaidDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "battle_guildraid";
		
		private Dictionary<int, BattleGuildRaidData> m_battleGuildRaidDataDict;
		public Dictionary<int, BattleGuildRaidData> BattleGuildRaidDataDict { get { return m_battleGuildRaidDataDict; } }
		
		public BattleGuildRaidDataStorage(string path)
		{
			// The path is joined by plain concatenation, so it needs its own trailing separator:
			// "Data/" gives "Data/battle_guildraid".
			Load<BattleGuildRaidDataStorage>(path + m_kPlistFileName, true);
		}

		public override void Load(PList plist)
		{
			// A fresh dictionary is built on every call, so a reload replaces the earlier rows
			// instead of merging with them.
			m_battleGuildRaidDataDict = new Dictionary<int, BattleGuildRaidData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_battleGuildRaidDataDict.Add(key, BattleGuildRaidData.LoadFromPlist((PList)keyValue.Value));
			}
		}
	}

	[System.Serializable]
	public class BattleGuildRaidData
	{
		public string chapter_name;
		public int stage_num;
		public int chapter_background;
		public int chapter_clear_reward;

		public Dictionary<int, BattleGuildRaidStageData> stageList;
		/// <summary>
		/// Largest key in stageList, filled in while the stages are read; it stays 0 when there are
		/// no stages or no key above 0.
		/// </summary>
		public int bossStage;

		public BattleGuildRaidData() { }

		public static BattleGuildRaidData LoadFromPlist(PList plist)
		{
			var instance = new BattleGuildRaidData();
			instance.chapter_name = (string)plist["chapter_name"];
			instance.stage_num = (int)plist["stage_num"];
			instance.chapter_background = (int)plist["chapter_background"];
			instance.chapter_clear_reward = (int)plist["chapter_clear_reward"];
			instance.stageList = new Dictionary<int, BattleGuildRaidStageData>();

			// 스테이지 별 시보드 데이터
			foreach (var keyValue in (PList)plist["battle_guildraid_stage"])
			{
				int key = int.Parse(keyValue.Key);
				instance.stageList.Add(key, BattleGuildRaidStageData.LoadFromPlist((PList)keyValue.Value));
				// Running maximum over the stage keys: with keys 1, 2 and 5, bossStage ends at 5
				// whatever order the plist yields them in.
				if (key > instance.bossStage)
				{
					instance.bossStage = key;
				}
			}

			return instance;
		}
	}

	[System.Serializable]
	public class BattleGuildRaidStageData
	{
		public string stage_name;
		public int energy;
		public int view_boss;
		public List<int> view_monList;
		public List<int> view_rewardList;
		public int wave_num;
		public int progress_guildpoint;
		public int clear_reward;

		public Dictionary<int, WaveData> waveList;
		public int battle_background;
		public int enemy_atk;

		public BattleGuildRaidStageData() { }

		public static BattleGuildRaidStageData LoadFromPlist(PList plist)
		{
			var instance = new BattleGuildRaidStageData();

			instance.stage_name = (string)plist["stage_name"];
			instance.wave_num = (int)plist["wave_num"];
			instance.view_boss = (int)plist["view_boss"];
			instance.clear_reward = (int)plist["clear_reward"];
			
			// Four fixed preview slots from view_mon1 to view_mon4, kept in that order with zero
			// values included.
			instance.view_monList = new List<int>();
			instance.view_monList.Add((int)plist["view_mon1"]);
			instance.view_monList.Add((int)plist["view_mon2"]);
			instance.view_monList.Add((int)plist["view_mon3"]);
			instance.view_monList.Add((int)plist["view_mon4"]);
			
			// Five reward slots, view_reward1 to view_reward5, in order, so index 0 holds
			// view_reward1.
			instance.view_rewardList = new List<int>();
			instance.view_rewardList.Add((int)plist["view_reward1"]);
			instance.view_rewardList.Add((int)plist["view_reward2"]);
			instance.view_rewardList.Add((int)plist["view_reward3"]);
			instance.view_rewardList.Add((int)plist["view_reward4"]);
			instance.view_rewardList.Add((int)plist["view_reward5"]);

			instance.progress_guildpoint = (int)plist["progress_guildpoint"];

			instance.waveList = new Dictionary<int, WaveData>();
			foreach (var keyValue in (PList)plist["wave"])
			{
				int key = int.Parse(keyValue.Key);
				instance.waveList.Add(key, WaveData.LoadFromPlist((PList)keyValue.Value));
			}

			instance.battle_background = (int)plist["battle_background"];
			instance.enemy_atk = (int)plist["enemy_atk"];

			return instance;
		}
	}
}
