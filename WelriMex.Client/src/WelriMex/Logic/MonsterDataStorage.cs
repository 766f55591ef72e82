/*
 * Loads the monster plist when constructed and maps each integer-string key to a MonsterData built
 * from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "monster";
		private Dictionary<int, MonsterData> m_monsterDataDict;
		public MonsterDataStorage(string path)
		{
			Load<MonsterDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, MonsterData> MonsterDataDict
		{
			get { return m_monsterDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_monsterDataDict = new Dictionary<int, MonsterData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				// A non-integer key throws FormatException, and a non-PList value throws
				// InvalidCastException.
				m_monsterDataDict.Add(key, MonsterData.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
