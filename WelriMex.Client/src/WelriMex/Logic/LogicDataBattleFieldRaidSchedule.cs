/*
 * Reads the raid schedule plist into a dictionary keyed by numeric schedule id. The constructor
 * passes the path plus file name to the inherited Load. The Load(PList) override turns each entry
 * into a BattleFieldRaidScheduleData that holds an open time and a list of (probability, raid id)
 * pairs.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    ////////////////////////////////////////////////////////
    //   데이터스토리지: 필드레이드-스케쥴 데이터
    ////////////////////////////////////////////////////////
    [Serializable]
    public class BattleFieldRaidScheduleDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "battle_fieldraid_schedule";

        private Dictionary<int, BattleFieldRaidScheduleData> m_battleFieldRaidScheduleDataDict;

        public BattleFieldRaidScheduleDataStorage(string path)
        {
            // The path is joined by plain concatenation, so a directory path needs its trailing
            // separator.
            Load<BattleFieldRaidScheduleDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, BattleFieldRaidScheduleData> BattleFieldRaidScheduleDataDict
        {
            get { return m_battleFieldRaidScheduleDataDict; }
        }

        public override void Load(PList plist)
        {
            m_battleFieldRaidScheduleDataDict = new Dictionary<int, BattleFieldRaidScheduleData>();

            foreach (KeyValuePair<string, object> pair in plist)
            {
                // A non-numeric key makes int.Parse throw, and a repeated id makes Add throw.
                int id = int.Parse(pair.Key);

                m_battleFieldRaidScheduleDataDict.Add(id, BattleFieldRaidScheduleData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    public class BattleFieldRaidScheduleData
    {
        public List<Tuple<int, int>> prob;
        public int open_time; //60 is 1minute (second)

        public static BattleFieldRaidScheduleData LoadFromPlist(PList plist)
        {
            BattleFieldRaidScheduleData data = new BattleFieldRaidScheduleData();

            // A missing open_time key throws KeyNotFoundException, and a value that is not an
            // integer fails the cast.
            data.open_time = (int)plist["open_time"];

            data.prob = new List<Tuple<int, int>>();
            foreach (var pair in (PList)plist["raid_list"])
            {
                // Entries are stored as (probability, raid id). Each raid_list key has to be a
                // numeric id with an integer prob.
                data.prob.Add(new Tuple<int, int>((int)((PList)pair.Value)["prob"], int.Parse(pair.Key)));
            }

            return data;
        }
    }
}
