/*
 * Reads the player_skill plist into a table keyed by integer skill id. Each skill carries name,
 * description and icon strings plus a per-level table built from its player_skill_level array, and
 * maxlevel is derived from that table after it is filled.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class PlayerSkillDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "player_skill";
        private Dictionary<int, PlayerSkillData> m_playerSkillDataDict;

        public PlayerSkillDataStorage(string path)
        {
            Load<PlayerSkillDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, PlayerSkillData> PlayerSkillDataDict
        {
            get { return m_playerSkillDataDict; }
        }

        public override void Load(PList plist)
        {
            m_playerSkillDataDict = new Dictionary<int, PlayerSkillData>();
            foreach (var iter in plist)
            {
                var skillId = int.Parse(iter.Key);
                m_playerSkillDataDict.Add(skillId, PlayerSkillData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class PlayerSkillData
    {
        /// <summary>
        /// Keyed by each level record's own skill_level value, not by its position in the array.
        /// </summary>
        public Dictionary<int, PlayerSkillLevelData> playerSkillLevelDataDict;
        public int maxlevel;
        public string skill_name { get; set; }
        public string skill_desc { get; set; }
        public string icon { get; set; }

        public static PlayerSkillData LoadFromPlist(PList plist)
        {
            var playerSkillData = new PlayerSkillData();
            playerSkillData.skill_name = (string)plist["skill_name"];
            playerSkillData.skill_desc = (string)plist["skill_desc"];
            playerSkillData.icon = (string)plist["icon"];
            playerSkillData.playerSkillLevelDataDict = new Dictionary<int, PlayerSkillLevelData>();
            // player_skill_level must be an array of dictionaries; element order does not matter
            // for lookup because records are keyed by skill_level.
            foreach (var item in (List<object>)plist["player_skill_level"])
            {
                var skillLevelData = PlayerSkillLevelData.LoadFromPlist((PList)item);
                // A repeated skill_level throws from Add, so each level may appear only once per
                // skill.
                playerSkillData.playerSkillLevelDataDict.Add(skillLevelData.skill_level, skillLevelData);
            }
            // maxlevel counts entries rather than taking the highest level: levels 1, 2, 3 give 3,
            // levels 1, 2, 5 also give 3, and an empty array gives 0.
            playerSkillData.maxlevel = playerSkillData.playerSkillLevelDataDict.Count;
            return playerSkillData;
        }
    }

    [System.Serializable]
    public class PlayerSkillLevelData
    {
        public int skill_level;
        public int skill_value;
        public int gold_cost;

        public static PlayerSkillLevelData LoadFromPlist(PList plist)
        {
            var playerSkillLevelData = new PlayerSkillLevelData();
            playerSkillLevelData.skill_level = (int)plist["skill_level"];
            playerSkillLevelData.skill_value = (int)plist["skill_value"];
            playerSkillLevelData.gold_cost = (int)plist["gold_cost"];
            return playerSkillLevelData;
        }
    }
}
