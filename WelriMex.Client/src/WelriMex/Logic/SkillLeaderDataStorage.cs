/*
 * Reads the skill_leader plist into a table keyed by integer id, each record holding target,
 * option and value ints, name, description and icon strings, and two PvP ints.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillLeaderDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "skill_leader";
        private Dictionary<int, SkillLeaderData> m_skillLeaderDataDict;

        public SkillLeaderDataStorage(string path)
        {
            Load<SkillLeaderDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, SkillLeaderData> SkillLeaderDataDict
        {
            get { return m_skillLeaderDataDict; }
        }

        public override void Load(PList plist)
        {
            m_skillLeaderDataDict = new Dictionary<int, SkillLeaderData>();
            foreach (var iter in plist)
            {
                int id = int.Parse(iter.Key);
                // A non-integer key, a repeated parsed key or a non-dictionary value throws and
                // stops the load.
                m_skillLeaderDataDict.Add(id, SkillLeaderData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillLeaderData
    {
        public int target;
        public int option;
        public int value;
        public string skillName;
        public string skillDesc;
        public string icon;
        public int pvp_use_attack;
        public int pvp_use_defence;

        /// <summary>
        /// Every int field is read through an unboxing cast, so its value must be a boxed int or
        /// the cast throws.
        /// </summary>
        public static SkillLeaderData LoadFromPlist(PList plist)
        {
            var skillLeaderData = new SkillLeaderData();
            skillLeaderData.target = (int)plist["target"];
            skillLeaderData.option = (int)plist["option"];
            // Three fields use different plist keys: value comes from "var", skillName from "name"
            // and skillDesc from "desc"; the rest match their field names.
            skillLeaderData.value = (int)plist["var"];
            skillLeaderData.skillName = (string)plist["name"];
            skillLeaderData.skillDesc = (string)plist["desc"];
            skillLeaderData.icon = (string)plist["icon"];
            skillLeaderData.pvp_use_attack = (int)plist["pvp_use_attack"];
            skillLeaderData.pvp_use_defence = (int)plist["pvp_use_defence"];
            return skillLeaderData;
        }
    }
}
