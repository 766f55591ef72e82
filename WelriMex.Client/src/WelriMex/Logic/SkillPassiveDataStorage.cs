/*
 * Builds a lookup of passive skill records, keyed by numeric id, from the "skill_passive" table.
 * The constructor hands the combined file name to the base loader, and the Load override turns
 * each top-level entry into a SkillPassiveData through its static parser. Load creates the
 * dictionary fresh, and SkillPassiveDataDict exposes it as it is.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillPassiveDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "skill_passive";

        Dictionary<int, SkillPassiveData> m_skillPassiveDataDict;

        public SkillPassiveDataStorage(string path)
        {
            // The path is prepended with no separator added, so it must already end with one:
            // "Data/" gives "Data/skill_passive".
            Load<SkillPassiveDataStorage>(path + m_kPlistFileName);
        }

        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so changes made by a caller are seen
        /// by every reader; it is null until Load has run.
        /// </summary>
        public Dictionary<int, SkillPassiveData> SkillPassiveDataDict
        {
            get
            {
                return m_skillPassiveDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_skillPassiveDataDict = new Dictionary<int, SkillPassiveData>();
            foreach (var pair in plist)
            {
                // Top-level keys must be decimal integers. A non-numeric key throws, and two keys
                // that parse to the same id make Add throw.
                int skill_id = int.Parse(pair.Key);
                m_skillPassiveDataDict.Add(skill_id, SkillPassiveData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillPassiveData
    {
        public string skillName;
        public string skillDesc;
        public string icon;

        public int condition;
        public int condition_value;
        public int option;
        public int value;

        public string effect;
        public int effect_position;
        public string effect_desc;

        public int pvp_use_attack;
        public int pvp_use_defence;

        public static SkillPassiveData LoadFromPlist(PList plist)
        {
            SkillPassiveData data = new SkillPassiveData();
            data.skillName      = (string)plist["name"];
            data.skillDesc      = (string)plist["desc"];
            data.icon           = (string)plist["icon"];
            data.condition      = (int)plist["condition"];
            data.condition_value = (int)plist["condition_value"];
            data.option         = (int)plist["option"];
            // The value field is read from the "var" key, not from "value".
            data.value          = (int)plist["var"];
            data.effect         = (string)plist["effect"];
            data.effect_position = (int)plist["effect_position"];
            data.effect_desc    = (string)plist["effect_desc"];

            data.pvp_use_attack = (int)plist["pvp_use_attack"];
            data.pvp_use_defence= (int)plist["pvp_use_defence"];
            return data;
        }
    }
}
