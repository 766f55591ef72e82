/*
 * Loads field raid definitions from the battle_fieldraid plist into raids keyed by integer id.
 * While doing so, it records the smallest raid id in each group. Each raid reads its settings and
 * its battle_fieldraid_stage dict of stages, taking the highest stage index as bossStage. Each
 * stage copies four monster and five reward preview slots, gold, reward and background values,
 * five mag_sum pairs and its wave dict. Values are cast directly, so a missing key or a wrongly
 * typed value throws.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    ////////////////////////////////////////////////////////
    //   데이터스토리지: 필드레이드-전투 데이터
    ////////////////////////////////////////////////////////
    [Serializable]
    public class BattleFieldRaidDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "battle_fieldraid";

        private Dictionary<int, BattleFieldRaidData> m_battleFieldRaidDataDict;

		/// <summary>
		/// Maps a group number to the lowest raid id in that group; every Load rebuilds it.
		/// </summary>
		public Dictionary<int, int> m_firstChapterDict;

        public BattleFieldRaidDataStorage(string path)
        {
            this.Load<BattleFieldRaidDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, BattleFieldRaidData> BattleFieldRaidDataDict
        {
            get { return m_battleFieldRaidDataDict; }
        }

		public Dictionary<int, int> FirstChapterDict {
			get {
				return m_firstChapterDict;
			} 
		}

        /// <summary>
        /// Takes the other storage's raid dictionary by reference, so both then share one
        /// dictionary; FirstChapterDict is left as it is.
        /// </summary>
        private void attachBeforeDataStorage(BattleFieldRaidDataStorage beforeDataStorage)
        {
            m_battleFieldRaidDataDict = beforeDataStorage.m_battleFieldRaidDataDict;
        }
        
        public override void Load(PList plist)
        {
            m_battleFieldRaidDataDict = new Dictionary<int, BattleFieldRaidData>();
			m_firstChapterDict = new Dictionary<int, int> ();

            foreach (KeyValuePair<string, object> pair in plist)
            {
                int id = int.Parse(pair.Key);

				BattleFieldRaidData data = BattleFieldRaidData.LoadFromPlist((PList)pair.Value);
				m_battleFieldRaidDataDict.Add(id,data);
				// A new group starts at int.MaxValue, so the first raid seen always replaces it.
				// Ids 5 then 3 in group 2 leave 3.
				if (false == m_firstChapterDict.ContainsKey (data.group)) {
					m_firstChapterDict.Add (data.group, int.MaxValue);
				}

				if( id < m_firstChapterDict[ data.group ] )
				{
					m_firstChapterDict[ data.group ] = id;
				}

            }
        }
    }

    [Serializable]
    public class BattleFieldRaidData
    {
        public string raid_name;
        public int level;
        public int continue_time;
        public Dictionary<int, FieldRaidStageData> stageList;
        public int bossStage;
        public int success;
        public int fail;
        /// <summary>
        /// group is the key under which this raid is counted in FirstChapterDict.
        /// </summary>
        public int group;

        public static BattleFieldRaidData LoadFromPlist(PList plist)
        {
            BattleFieldRaidData data = new BattleFieldRaidData();

            data.raid_name = (string)plist["raid_name"];
            data.level = (int)plist["level"];
            data.continue_time = (int)plist["continue_time"];
            data.success = (int)plist["success"];
            data.fail = (int)plist["fail"];
            data.group = (int)plist["group"];

            data.stageList = new Dictionary<int, FieldRaidStageData>();
            foreach (KeyValuePair<string, object> pair in (PList)plist["battle_fieldraid_stage"])
            {
                // A non-numeric stage key throws FormatException, and two keys parsing to the same
                // number make Add throw.
                int idx = int.Parse(pair.Key);
                data.stageList.Add(idx, FieldRaidStageData.LoadFromPlist((PList)pair.Value));
                // bossStage starts at 0 and ends as the largest stage index, so stages 1, 2 and 3
                // give 3. With only non-positive indices it stays 0.
                if (idx > data.bossStage)
                {
                    data.bossStage = idx;
                }
            }

            return data;
        }
    }

    [Serializable]
    public class FieldRaidStageData
    {
        public string stage_name;
        public int energy;
        public int view_boss;
        public List<int> view_monList;
        public List<int> view_rewardList;
        public int wave_num;
        public int lucky_gold_min;
        public int lucky_gold_max;
        public int clear_reward;
        public int battle_background;
        public Dictionary<int, WaveData> waveList;
        /// <summary>
        /// Five pairs read from mag_sumN and mag_sumN_reward for N from 1 to 5, kept in that order.
        /// </summary>
        public List<Tuple<int, int>> magSumList;
        public int enemy_atk;

        public static FieldRaidStageData LoadFromPlist(PList plist)
        {
            FieldRaidStageData data = new FieldRaidStageData();

            data.stage_name = (string)plist["stage_name"];
            data.wave_num = (int)plist["wave_num"];
            data.view_boss = (int)plist["view_boss"];
            data.view_monList = new List<int>();
            data.view_monList.Add((int)plist["view_mon1"]);
            data.view_monList.Add((int)plist["view_mon2"]);
            data.view_monList.Add((int)plist["view_mon3"]);
            data.view_monList.Add((int)plist["view_mon4"]);
            data.view_rewardList = new List<int>();
            data.view_rewardList.Add((int)plist["view_reward1"]);
            data.view_rewardList.Add((int)plist["view_reward2"]);
            data.view_rewardList.Add((int)plist["view_reward3"]);
            data.view_rewardList.Add((int)plist["view_reward4"]);
            data.view_rewardList.Add((int)plist["view_reward5"]);
            data.lucky_gold_min = (int)plist["lucky_gold_min"];
            data.lucky_gold_max = (int)plist["lucky_gold_max"];
            data.clear_reward = (int)plist["clear_reward"];
            data.energy = (int)plist["energy"];
            data.battle_background = (int)plist["battle_background"];

            data.magSumList = new List<Tuple<int, int>>();
            for( int i = 0; i < 5; ++i )
            {
                // i is 0-based, so i = 0 reads "mag_sum1" and "mag_sum1_reward".
                data.magSumList.Add(new Tuple<int, int>( (int)plist[ "mag_sum" + ( i+1 ) ], (int)plist[ "mag_sum" + (i + 1) + "_reward" ] ));
            }

            data.waveList = new Dictionary<int, WaveData>();
            foreach (KeyValuePair<string, object> pair in (PList)plist["wave"])
            {
                int idx = int.Parse(pair.Key);
                data.waveList.Add(idx, WaveData.LoadFromPlist((PList)pair.Value));
            }

            data.enemy_atk = (int)plist["enemy_atk"];

            return data;
        }
    }
}
