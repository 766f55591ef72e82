/*
 * Reads the skill_component plist into a table keyed by integer component id, each record holding
 * seven int fields copied one-to-one from keys of the same names.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillComponentDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "skill_component";
        /// <summary>
        /// Exposed through SkillComponentDataDict and replaced by a new dictionary on each Load
        /// call.
        /// </summary>
        private Dictionary<int, SkillComponentData> m_skillComponentData;

        public SkillComponentDataStorage(string path)
        {
            Load<SkillComponentDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, SkillComponentData> SkillComponentDataDict
        {
            get { return m_skillComponentData; }
        }

        public override void Load(PList plist)
        {
            m_skillComponentData = new Dictionary<int, SkillComponentData>();
            foreach (var iter in plist)
            {
                int id = int.Parse(iter.Key);
                // Each value must be a plist dictionary; a non-integer key or a repeated parsed
                // key throws and stops the load.
                m_skillComponentData.Add(id, SkillComponentData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillComponentData
    {
        public int target;
        public int target_num;
        public int skill_type;
        public int skill_option;
        public int time_type;
        public int value_type;
        public int duration;

        /// <summary>
        /// Each key is unboxed as int, so a value stored as a long, float or string throws
        /// InvalidCastException.
        /// </summary>
        public static SkillComponentData LoadFromPlist(PList plist)
        {
            var skillComponentData = new SkillComponentData();
            skillComponentData.target = (int)plist["target"];
            skillComponentData.target_num = (int)plist["target_num"];
            skillComponentData.skill_type = (int)plist["skill_type"];
            skillComponentData.skill_option = (int)plist["skill_option"];
            skillComponentData.time_type = (int)plist["time_type"];
            skillComponentData.value_type = (int)plist["value_type"];
            skillComponentData.duration = (int)plist["duration"];
            return skillComponentData;
        }
    }
}
