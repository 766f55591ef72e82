/*
 * Loads the battle_dayofweek plist into chapters keyed by integer id. Each chapter reads its name,
 * stage count and background, builds an open flag for every weekday from the seven sun to sat
 * fields, and parses its battle_dayofweek_stage dict into stages keyed by index. Each stage copies
 * fixed-count monster and reward preview slots, experience and gold values, two reward boxes and
 * its wave dict. Values are cast directly, so a missing key throws KeyNotFoundException and a
 * non-integer in an int field throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    ////////////////////////////////////////////////////////
    //   데이터스토리지: 던전전투 데이터
    ////////////////////////////////////////////////////////
    [Serializable]
    public class BattleDayOfWeekDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "battle_dayofweek";

        private Dictionary<int, BattleDayOfWeekData> m_battleDayOfWeekDataDict;

        public BattleDayOfWeekDataStorage(string path)
        {
            // The file name is appended directly, so the path must end with a separator.
            this.Load<BattleDayOfWeekDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, BattleDayOfWeekData> BattleDayOfWeekDataDict
        {
            get { return m_battleDayOfWeekDataDict; }
        }

        public override void Load(PList plist)
        {
            m_battleDayOfWeekDataDict = new Dictionary<int, BattleDayOfWeekData>();

            foreach (KeyValuePair<string, object> pair in plist)
            {
                // Top-level keys are chapter ids as numeric strings; a non-numeric key throws
                // FormatException.
                int id = int.Parse(pair.Key);

                m_battleDayOfWeekDataDict.Add(id, BattleDayOfWeekData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [Serializable]
    public class BattleDayOfWeekData
    {
        public string chapter_name;
        public int stage_num;
        public int chapter_background;
        /// <summary>
        /// After loading, this always holds all seven DayOfWeek keys, so a lookup by any weekday
        /// succeeds.
        /// </summary>
        public Dictionary<DayOfWeek, bool> open;
        public Dictionary<int, DayOfWeekStageData> stageList;


        public static BattleDayOfWeekData LoadFromPlist(PList plist)
        {
            BattleDayOfWeekData data = new BattleDayOfWeekData();

            data.chapter_name = (string)plist["chapter_name"];
            data.stage_num = (int)plist["stage_num"];
            data.chapter_background = (int)plist["chapter_background"];
              
            // A weekday is open only when its field equals 1; for example, sun 1 and mon 0 open
            // Sunday and close Monday.
            data.open = new Dictionary<DayOfWeek, bool>();
            data.open.Add(DayOfWeek.Sunday, 1 == (int)plist["sun"]);
            data.open.Add(DayOfWeek.Monday, 1 == (int)plist["mon"]);
            data.open.Add(DayOfWeek.Tuesday, 1 == (int)plist["tue"]);
            data.open.Add(DayOfWeek.Wednesday, 1 == (int)plist["wed"]);
            data.open.Add(DayOfWeek.Thursday, 1 == (int)plist["thu"]);
            data.open.Add(DayOfWeek.Friday, 1 == (int)plist["fri"]);
            data.open.Add(DayOfWeek.Saturday, 1 == (int)plist["sat"]);

            data.stageList = new Dictionary<int, DayOfWeekStageData>();
            // Keys such as "1" and "01" both parse to 1, and the second Add then throws
            // ArgumentException.
            foreach (KeyValuePair<string , object> pair in (PList)plist["battle_dayofweek_stage"])
            {
                int idx = int.Parse(pair.Key);
                data.stageList.Add(idx, DayOfWeekStageData.LoadFromPlist((PList)pair.Value));
            }

            return data;
        }
    }

    [Serializable]
    public class DayOfWeekStageData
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
        /// Two pairs of item and probability: index 0 is the normal box and index 1 the rare box.
        /// </summary>
        public List<Tuple<int, int>> rewardBox;
        public int battle_background;
        public Dictionary<int, WaveData> waveList;
        public int enemy_atk;

        public static DayOfWeekStageData LoadFromPlist(PList plist)
        {
            DayOfWeekStageData data = new DayOfWeekStageData();

            data.stage_name = (string)plist["stage_name"];
            data.wave_num = (int)plist["wave_num"];
            data.view_boss = (int)plist["view_boss"];
            // The preview slots are fixed at four monsters from view_mon1 to 4 and five rewards
            // from view_reward1 to 5, in that order. Every value is kept whatever it is.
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
            data.player_exp = (int)plist["player_exp"];
            data.character_exp = (int)plist["character_exp"];
            data.clear_gold_min = (int)plist["clear_gold_min"];
            data.clear_gold_max = (int)plist["clear_gold_max"];
            
            data.rewardBox = new List<Tuple<int, int>>();
            data.rewardBox.Add( new Tuple<int,int>( (int)plist["normal_box"], (int)plist["normal_box_prob"] ) );
            data.rewardBox.Add( new Tuple<int, int>( (int)plist["rare_box"], (int)plist["rare_box_prob"] ) );

            data.energy = (int)plist["energy"];
            data.battle_background = (int)plist["battle_background"];

            data.waveList = new Dictionary<int, WaveData>();
            // Each wave is keyed by its parsed index, so the same key rules as for stages apply.
            foreach (KeyValuePair<string , object> pair in (PList)plist["wave"])
            {
                int idx = int.Parse(pair.Key);
                data.waveList.Add(idx, WaveData.LoadFromPlist((PList)pair.Value));
            }

            data.enemy_atk = (int)plist["enemy_atk"];

            return data;
        }    
    }
}
