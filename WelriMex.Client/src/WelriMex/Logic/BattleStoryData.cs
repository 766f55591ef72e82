/*
 * Loads the story campaign as a tree of episodes, chapters and stages, each stage holding its
 * waves, and adds a flat chapter index beside it. BattleStoryDataStorage.Load builds each
 * BattleEpisodeData, which reads its chapters from battle_story. Each BattleStoryData reads its
 * stages from battle_story_stage, and each StageData reads its waves through WaveData. After an
 * episode is read, its chapters are copied into BattleStoryDataDict, so a chapter can be found by
 * key without knowing its episode. WaveData is also used by the guild raid, infinite and weekly
 * stage readers.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class BattleStoryDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "battle_story";
		
		private Dictionary<int, BattleEpisodeData> m_battleEpisodeDataDict;
		public Dictionary<int, BattleEpisodeData> BattleEpisodeDataDict { get { return m_battleEpisodeDataDict; } }
		
		/// <summary>
		/// Flat index of every chapter in every episode. It holds the same chapter objects as the
		/// episodes' chapterList, so a change made through either is seen through both.
		/// </summary>
		private Dictionary<int, BattleStoryData> m_battleStoryDataDict;
		public Dictionary<int, BattleStoryData> BattleStoryDataDict { get { return m_battleStoryDataDict; } }
		
		public BattleStoryDataStorage(string path)
		{
			Load<BattleStoryDataStorage>(path + m_kPlistFileName, true);
		}

		public override void Load(PList plist)
		{
			m_battleEpisodeDataDict = new Dictionary<int, BattleEpisodeData>();
			m_battleStoryDataDict = new Dictionary<int, BattleStoryData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_battleEpisodeDataDict.Add(key, BattleEpisodeData.LoadFromPlist((PList)keyValue.Value));

				// All chapter keys go into one shared dictionary, so they have to be unique across
				// every episode; a chapter key repeated in two episodes makes Add throw and stops
				// the load.
				foreach (var battleStoryData in m_battleEpisodeDataDict[key].chapterList)
				{
					m_battleStoryDataDict.Add(battleStoryData.Key, battleStoryData.Value);
				}
			}
		}
	}

	[System.Serializable]
	public class BattleEpisodeData
	{
		public int live;
		public string episode_name;
		public string background_image;
		public int chapter_num;
		public int normal_reward;
		public int normal_last_chapter;
		public int hard_reward;
		public int hard_last_chapter;
		public int reward_mail;
		/// <summary>
		/// Chapters of this episode, keyed by the integer form of the battle_story keys; the same
		/// objects also appear in the storage's flat chapter index.
		/// </summary>
		public Dictionary<int, BattleStoryData> chapterList;
		
		public BattleEpisodeData() { }

		public static BattleEpisodeData LoadFromPlist(PList plist)
		{
			var instance = new BattleEpisodeData();
			instance.live = (int)plist["live"];
			instance.episode_name = (string)plist["episode_name"];
			instance.background_image = (string)plist["background_image"];
			instance.chapter_num = (int)plist["chapter_num"];
			instance.normal_reward = (int)plist["normal_reward"];
			instance.hard_reward = (int)plist["hard_reward"];
			instance.normal_last_chapter = (int)plist["normal_last_chapter"];
			instance.hard_last_chapter = (int)plist["hard_last_chapter"];
			instance.reward_mail = (int)plist["reward_mail"];
			
			instance.chapterList = new Dictionary<int, BattleStoryData>();
			foreach (var keyValue in (PList)plist["battle_story"])
			{
				int key = int.Parse(keyValue.Key);
				instance.chapterList.Add(key, BattleStoryData.LoadFromPlist((PList)keyValue.Value));
			}
			
			return instance;
		}
	}

	[System.Serializable]
	public class BattleStoryData
	{
		public string chapter_name;
		public int stage_num;
		public int chapter_background;

		/// <summary>
		/// Stages keyed by the parsed battle_story_stage keys; stage_num is read as its own field
		/// and is not derived from this dictionary.
		/// </summary>
		public Dictionary<int, StageData> stageList;

		public BattleStoryData() { }

		public static BattleStoryData LoadFromPlist(PList plist)
		{
			var instance = new BattleStoryData();
			instance.chapter_name = (string)plist["chapter_name"];
			instance.stage_num = (int)plist["stage_num"];
			instance.chapter_background = (int)plist["chapter_background"];

			// 스테이지 별 시보드 데이터
			instance.stageList = new Dictionary<int, StageData>();
			foreach (var keyValue in (PList)plist["battle_story_stage"])
			{
				int key = int.Parse(keyValue.Key);
				instance.stageList.Add(key, StageData.LoadFromPlist((PList)keyValue.Value));
			}
			
			return instance;
		}
	}
	
	[System.Serializable]
	public class StageData
	{
		public string stage_name;
		public int energy;
		public int view_boss;
		public List<int> view_monList;
		public List<int> view_rewardList;
		public int wave_num;
		public int player_exp;
		public int character_exp;
		public int clear_gold_min;
		public int clear_gold_max;

		/// <summary>
		/// Item1 is normal_box and Item2 is normal_box_prob from the same row; rareBox pairs
		/// rare_box with rare_box_prob the same way.
		/// </summary>
		public Tuple<int, int> normalBox;
		public Tuple<int, int> rareBox;

		public int start_story;
		public int battle_background;

		public Dictionary<int, WaveData> waveList;
		public int enemy_atk;
		
		public StageData() { }
		
		public static StageData LoadFromPlist(PList plist)
		{
			var instance = new StageData();
			instance.stage_name = (string)plist["stage_name"];
			instance.wave_num = (int)plist["wave_num"];
			instance.view_boss = (int)plist["view_boss"];

			instance.view_monList = new List<int>();
			instance.view_monList.Add((int)plist["view_mon1"]);
			instance.view_monList.Add((int)plist["view_mon2"]);
			instance.view_monList.Add((int)plist["view_mon3"]);
			instance.view_monList.Add((int)plist["view_mon4"]);

			instance.view_rewardList = new List<int>();
			instance.view_rewardList.Add((int)plist["view_reward1"]);
			instance.view_rewardList.Add((int)plist["view_reward2"]);
			instance.view_rewardList.Add((int)plist["view_reward3"]);
			instance.view_rewardList.Add((int)plist["view_reward4"]);
			instance.view_rewardList.Add((int)plist["view_reward5"]);

			instance.player_exp = (int)plist["player_exp"];
			instance.character_exp = (int)plist["character_exp"];
			instance.clear_gold_min = (int)plist["clear_gold_min"];
			instance.clear_gold_max = (int)plist["clear_gold_max"];

			instance.normalBox = new Tuple<int, int>((int)plist["normal_box"], (int)plist["normal_box_prob"]);
			instance.rareBox = new Tuple<int, int>((int)plist["rare_box"], (int)plist["rare_box_prob"]);

			instance.energy = (int)plist["energy"];

			instance.start_story = (int)plist["start_story"];
			instance.battle_background = (int)plist["battle_background"];
			
			// Waves keyed by the parsed keys of the wave sub-list, each built by
			// WaveData.LoadFromPlist.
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
	
	[System.Serializable]
	public class WaveData
	{
		public Dictionary<int, int> monsterGroupDict;		// 보드  : 몬스터 그룹 ID
		public int before_story;
		public int after_story;
		public int first_attack; // 선공여부

		public WaveData() { }

		/// <summary>
		/// Every value read here is unboxed with an (int) cast, so pos1 to pos8, first_attack and
		/// boss have to be stored as boxed ints, or the cast throws InvalidCastException.
		/// </summary>
		public static WaveData LoadFromPlist(PList plist)
		{
			WaveData instance = new WaveData();
			instance.monsterGroupDict = new Dictionary<int, int>();
			// Board slots 1 to 8 are read from pos1 to pos8, and a slot is left out when its value
			// is 0, so the dictionary holds only occupied slots: pos2 = 1005 with all other slots
			// 0 gives {2: 1005}.
			for (int i = 1; i <= 8; ++i)
			{
				if ((int)plist["pos" + i] != 0)
					instance.monsterGroupDict.Add(i, (int)plist["pos" + i]);
			}
			// before_story and after_story are optional and fall back to 0; every other key in a
			// wave row is read without a presence check.
			instance.before_story = plist.ContainsKey("before_story") ? (int)plist["before_story"] : 0;
			instance.after_story = plist.ContainsKey("after_story") ? (int)plist["after_story"] : 0;
			instance.first_attack = (int)plist["first_attack"];
			
			// The boss goes in under key 9, one past the eight board slots, and only when boss is
			// non-zero: pos2 = 1005 and boss = 2001 give {2: 1005, 9: 2001}.
			if ((int)plist["boss"] != 0)
				instance.monsterGroupDict.Add(9, (int)plist["boss"]);
			
			return instance;
		}
	}
}
