/*
 * Reads the skill plist into a table keyed by integer skill id. Each skill holds a category and a
 * list of detail steps built from its skill_detail dictionary, where every step names a component
 * id, a value, a move type, a start delay, and effect and icon names.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillDataStorage : LogicDataStorageBase
    {
        private const string m_kPlistFileName = "skill";
        private Dictionary<int, SkillData> m_skillDataDict;

        public SkillDataStorage(string path)
        {
            Load<SkillDataStorage>(path + m_kPlistFileName, true);
        }

        public Dictionary<int, SkillData> SkillDataDict
        {
            get { return m_skillDataDict; }
        }

        public override void Load(PList plist)
        {
            m_skillDataDict = new Dictionary<int, SkillData>();
            foreach (var iter in plist)
            {
                int skillId = int.Parse(iter.Key);
                m_skillDataDict.Add(skillId, SkillData.LoadFromPlist((PList)iter.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillData
    {
        public int category;
        /// <summary>
        /// Steps are stored in the order the plist yields them and are reached by position only.
        /// </summary>
        public List<SkillDetailData> detailList;

        public static SkillData LoadFromPlist(PList plist)
        {
            var skillData = new SkillData();
            skillData.category = (int)plist["category"];
            skillData.detailList = new List<SkillDetailData>();
            var skillPlist = plist["skill_detail"];
            foreach (var iter in (PList)skillPlist)
            {
                // The parse still throws on a non-integer key, even though the number is not
                // stored.
                var skillDetail = int.Parse(iter.Key);
                skillData.detailList.Add(SkillDetailData.LoadFromPlist((PList)iter.Value));
            }
            return skillData;
        }
    }

    [System.Serializable]
    public class SkillDetailData
    {
        public int componentId;
        public int value;
        public int move_type;
        public float start_delay;
        public string effect;
        public string icon;

        public static SkillDetailData LoadFromPlist(PList plist)
        {
            var skillDetailData = new SkillDetailData();
            skillDetailData.move_type = (int)plist["move_type"];
            // The plist key is "component" while the field is componentId.
            skillDetailData.componentId = (int)plist["component"];
            skillDetailData.value = (int)plist["value"];
            // start_delay must be stored as a boxed float; a boxed int or double throws on this
            // unboxing cast.
            skillDetailData.start_delay = (float)plist["start_delay"];
            skillDetailData.effect = (string)plist["effect"];
            skillDetailData.icon = (string)plist["icon"];
            return skillDetailData;
        }
    }
}
