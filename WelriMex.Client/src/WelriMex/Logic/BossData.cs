/*
 * Loads the boss table into BossDataDict, keyed by the integer form of each top-level plist key.
 * Rows are built by the generic DataUtility<BossData>.LoadFromPlist rather than a hand-written
 * reader, so BossData itself only declares a parameterless constructor and public settable
 * properties.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class BossDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "boss";

		private Dictionary<int, BossData> m_bossDataDict;
		public Dictionary<int, BossData> BossDataDict { get { return m_bossDataDict; } }
		
		public BossDataStorage(string path)
		{
			// The path is concatenated directly with "boss", so it needs a trailing separator.
			Load<BossDataStorage>(path + m_kPlistFileName, true);
		}
		
		public override void Load(PList plist)
		{
			m_bossDataDict = new Dictionary<int, BossData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_bossDataDict.Add(key, DataUtility<BossData>.LoadFromPlist((PList)keyValue.Value));
			}
		}
	}

	[System.Serializable]
	public class BossData
	{
		public BossData() { }

		public string name { get; set; }
		public string desc { get; set; }

		public int monster_type { get; set; }
		public float life { get; set; }
		public float defense { get; set; }
		public int size { get; set; }
		public string texture { get; set; }
	}
}
