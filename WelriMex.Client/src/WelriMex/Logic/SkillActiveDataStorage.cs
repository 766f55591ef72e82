/*
 * Reads the skill_active plist into a table keyed by integer skill id.
 * SkillActiveData.LoadFromPlist copies display strings, targeting ints, effect names and PvP
 * values, then builds a per-level table from skill_active_level;
 * SkillActiveLevelData.LoadFromPlist turns each level's fixed value fields and up to three
 * material slots into a compact material list.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillActiveDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "skill_active";
        private Dictionary<int, SkillActiveData> m_skillActiveDataDict;

        public SkillActiveDataStorage(string path)
        {
            Load<SkillActiveDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, SkillActiveData> SkillActiveDataDict
        {
            get { return m_skillActiveDataDict; }
        }

        public override void Load(PList plist)
        {
            m_skillActiveDataDict = new Dictionary<int, SkillActiveData>();
            foreach (var iter in plist)
            {
                int key = int.Parse(iter.Key);
                // A non-integer key, a repeated parsed key or a non-dictionary value throws and
                // stops the whole load.
                m_skillActiveDataDict.Add(key, SkillActiveData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillActiveData
    {
        public string name;
        public string desc;
        public string active_desc;
        public string icon;
        public int type;
        public int target_type;
        public int target;
        public int option;
        public string base_effect;
        public string target_effect;
        public string target_board_effect;
        public string battle_icon;
        public int battle_icon_position;
        public int pvp_use_attack;
        public int pvp_use_defence;

        /// <summary>
        /// Keyed by the parsed keys of the skill_active_level dictionary, not by position.
        /// </summary>
        public Dictionary<int, SkillActiveLevelData> levelData;

        /// <summary>
        /// Every key read here goes through an unboxing or reference cast, so each int value must
        /// be a boxed int and each string value a string, or the cast throws.
        /// </summary>
        public static SkillActiveData LoadFromPlist(PList plist)
        {
            var skillActiveData = new SkillActiveData();
            skillActiveData.name = (string)plist["name"];
            skillActiveData.desc = (string)plist["desc"];
            skillActiveData.active_desc = (string)plist["active_desc"];
            skillActiveData.icon = (string)plist["icon"];
            skillActiveData.type = (int)plist["type"];
            skillActiveData.target_type = (int)plist["target_type"];
            skillActiveData.target = (int)plist["target"];
            skillActiveData.option = (int)plist["option"];
            skillActiveData.base_effect = (string)plist["base_effect"];
            skillActiveData.target_effect = (string)plist["target_effect"];
            skillActiveData.levelData = new Dictionary<int, SkillActiveLevelData>();
            skillActiveData.battle_icon = (string)plist["battle_icon"];
            skillActiveData.battle_icon_position = (int)plist["battle_icon_position"];
            skillActiveData.pvp_use_attack = (int)plist["pvp_use_attack"];
            skillActiveData.pvp_use_defence = (int)plist["pvp_use_defence"];
            {
                var node = plist["skill_active_level"];
                var skillLevelListPlist = (PList)node;
                foreach (var iterSkillCost in skillLevelListPlist)
                {
                    var level = int.Parse(iterSkillCost.Key);
                    // Add throws if two level keys parse to the same number.
                    skillActiveData.levelData.Add(level, SkillActiveLevelData.LoadFromPlist((PList)iterSkillCost.Value));
                }
            }
            return skillActiveData;
        }
    }

    [System.Serializable]
    public class SkillActiveLevelData
    {
        public int value;
        public int value2;
        public int duration;
        public int cooldown;
        public int level_up_gold;
        /// <summary>
        /// Holds (material id, count) pairs in slot order 1 to 3, leaving out empty slots.
        /// </summary>
        public List<Tuple<int, int>> materialList;

        public static SkillActiveLevelData LoadFromPlist(PList plist)
        {
            var skillActiveLevelData = new SkillActiveLevelData();
            skillActiveLevelData.value = (int)plist["value"];
            skillActiveLevelData.value2 = (int)plist["value2"];
            skillActiveLevelData.duration = (int)plist["duration"];
            skillActiveLevelData.cooldown = (int)plist["cooldown"];
            skillActiveLevelData.level_up_gold = (int)plist["level_up_gold"];
            skillActiveLevelData.materialList = new List<Tuple<int, int>>();
            // A material id of 0 marks an empty slot, and its count key is then not read. For
            // example, material1 501 with count 2, material2 0 and material3 77 with count 1 give
            // [(501, 2), (77, 1)]; a filled slot after an empty one is still kept.
            if ((int)plist["material1"] != 0)
            {
                skillActiveLevelData.materialList.Add(new Tuple<int, int>((int)plist["material1"], (int)plist["material1_count"]));
            }
            if ((int)plist["material2"] != 0)
            {
                skillActiveLevelData.materialList.Add(new Tuple<int, int>((int)plist["material2"], (int)plist["material2_count"]));
            }
            if ((int)plist["material3"] != 0)
            {
                skillActiveLevelData.materialList.Add(new Tuple<int, int>((int)plist["material3"], (int)plist["material3_count"]));
            }
            return skillActiveLevelData;
        }
    }
}
