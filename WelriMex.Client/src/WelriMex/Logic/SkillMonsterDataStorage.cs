/*
 * Reads the skill_enemy plist into a table keyed by integer id, with each value built by
 * SkillMonsterData.LoadFromPlist from the nested dictionary.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillMonsterDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "skill_enemy";
        private Dictionary<int, SkillMonsterData> m_skillMonsterDataDict;

        public SkillMonsterDataStorage(string path)
        {
            Load<SkillMonsterDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, SkillMonsterData> SkillMonsterDataDict
        {
            get { return m_skillMonsterDataDict; }
        }

        public override void Load(PList plist)
        {
            m_skillMonsterDataDict = new Dictionary<int, SkillMonsterData>();
            foreach (var iter in plist)
            {
                int id = int.Parse(iter.Key);
                // A non-integer key, a repeated parsed key or a value that is not a dictionary
                // throws and stops the load.
                m_skillMonsterDataDict.Add(id, SkillMonsterData.LoadFromPlist((PList)iter.Value));
            }
        }
    }
}
