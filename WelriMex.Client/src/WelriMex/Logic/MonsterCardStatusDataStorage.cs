/*
 * Loads the monster_card_status plist when constructed; each top-level integer key maps to a
 * MonsterCardStatusData built from its nested dictionary of integer keys and float values.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterCardStatusDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "monster_card_status";
		private Dictionary<int, MonsterCardStatusData> m_monsterCardStatusDataDict;
		public MonsterCardStatusDataStorage(string path)
		{
			Load<MonsterCardStatusDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, MonsterCardStatusData> MonsterCardStatusDataDict
		{
			get { return m_monsterCardStatusDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_monsterCardStatusDataDict = new Dictionary<int, MonsterCardStatusData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				// A lookup goes by outer key and then inner key: entry "2" holding {"10": 1.5}
				// gives MonsterCardStatusDataDict[2].value[10] == 1.5.
				m_monsterCardStatusDataDict.Add(key, MonsterCardStatusData.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
