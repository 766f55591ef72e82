/*
 * Loads the monster_card plist when constructed and maps each integer-string key to a
 * MonsterCardData built from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterCardDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "monster_card";
		private Dictionary<int, MonsterCardData> m_monsterCardDataDict;
		public MonsterCardDataStorage(string path)
		{
			Load<MonsterCardDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, MonsterCardData> MonsterCardDataDict
		{
			get { return m_monsterCardDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_monsterCardDataDict = new Dictionary<int, MonsterCardData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				// A value that is not a PList throws InvalidCastException and stops the whole
				// load.
				m_monsterCardDataDict.Add(key, MonsterCardData.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
