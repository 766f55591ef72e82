/*
 * Loads the "skill_sound" table into a dictionary keyed by each entry's own string key, pairing a
 * sound name with an integer delay. Unlike the numeric-id tables, the keys are kept as strings and
 * never parsed, so any key text is accepted.
 */
using WelriMex.Data;
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
    [System.Serializable]
    public class SkillSoundDataStorage : LogicDataStorageBase
    {
        const string m_kPlistFileName = "skill_sound";

        // key is effect
        Dictionary<string, SkillSoundData> m_skillSoundDataDict;

        public SkillSoundDataStorage(string path)
        {
            Load<SkillSoundDataStorage>(path + m_kPlistFileName);
        }

        public Dictionary<string, SkillSoundData> SkillSoundDataDict
        {
            get
            {
                return m_skillSoundDataDict;
            }
        }

        override public void Load(PList plist)
        {
            m_skillSoundDataDict = new Dictionary<string, SkillSoundData>();
            foreach (var pair in plist)
            {
                // Add throws if a key repeats. The dictionary uses the default case-sensitive
                // string comparison, so keys that differ only in letter case become separate
                // entries.
                m_skillSoundDataDict.Add(pair.Key, SkillSoundData.LoadFromPlist((PList)pair.Value));
            }
        }
    }

    [System.Serializable]
    public class SkillSoundData
    {
        public string sound;
        public int delay;

        public static SkillSoundData LoadFromPlist(PList plist)
        {
            SkillSoundData data = new SkillSoundData();
            data.sound = (string)plist["sound"];
            data.delay = (int)plist["delay"];

            return data;
        }
    }
}
