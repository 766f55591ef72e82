/*
 * Turns one property-list entry into a skill record. Scalar fields are copied key by key, and the
 * nested "skill_enemy_level" table becomes a dictionary from level number to a per-level value and
 * duration. SkillMonsterData.LoadFromPlist drives the parse and calls
 * SkillMonsterLevelData.LoadFromPlist once for each level entry. Both loaders fill a fresh object
 * and return it, so each call yields an independent record.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillMonsterData
    {
        public string desc;
        public int type;
        public int target_type;
        public int target;
        public int option;

        public string active_desc;
        public string base_effect;
        public string target_effect;
        public string target_board_effect;
        public string battle_icon;
        public int battle_icon_position;

        // Level
        public Dictionary<int, SkillMonsterLevelData> levelData;


        /// <summary>
        /// Every listed key is read with a direct cast, so an entry whose value has another type
        /// makes the cast throw, and the whole record fails to load.
        /// </summary>
        public static SkillMonsterData LoadFromPlist(PList plist)
        {
            SkillMonsterData data = new SkillMonsterData();

            data.desc = (string)plist["desc"];
            data.type = (int)plist["type"];
            data.target_type = (int)plist["target_type"];
            data.target = (int)plist["target"];
            data.option = (int)plist["option"];

            data.active_desc = (string)plist["active_desc"];
            data.base_effect = (string)plist["base_effect"];
            data.target_effect = (string)plist["target_effect"];
            data.target_board_effect = (string)plist["target_board_effect"];
            data.battle_icon = (string)plist["battle_icon"];
            data.battle_icon_position = (int)plist["battle_icon_position"];

            data.levelData = new Dictionary<int, SkillMonsterLevelData>();
            PList pattern = (PList)plist["skill_enemy_level"];
            foreach (var pair in pattern)
            {
                // Level keys arrive as strings. A non-numeric key makes int.Parse throw, and keys
                // such as "1" and "01" both become 1, so the second Add throws on the duplicate.
                int level = int.Parse(pair.Key);
                data.levelData.Add(level, SkillMonsterLevelData.LoadFromPlist((PList)pair.Value));
            }

            return data;
        }
    }
    [System.Serializable]
    public class SkillMonsterLevelData
    {
        public int value;
        public int value2;
        public int duration;


        public static SkillMonsterLevelData LoadFromPlist(PList plist)
        {
            SkillMonsterLevelData data = new SkillMonsterLevelData();

            data.value = (int)plist["value"];
            data.value2 = 0;
            data.duration = (int)plist["duration"];

            return data;
        }
    }
}
