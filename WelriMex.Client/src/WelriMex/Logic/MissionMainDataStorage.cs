/*
 * Loads the mission_main plist when constructed and maps each integer-string key to a
 * MissionMainData built from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MissionMainDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "mission_main";
		private Dictionary<int, MissionMainData> m_missionMainDataDict;

		public MissionMainDataStorage(string path)
		{
			Load<MissionMainDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, MissionMainData> MissionMainDataDict
		{
			get { return m_missionMainDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_missionMainDataDict = new Dictionary<int, MissionMainData>();

			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				MissionMainData value = MissionMainData.LoadFromPlist((WelriMex.Data.PList)pairs.Value);
				// Keys that parse to the same int, such as "3" and "03", make Add throw
				// ArgumentException.
				m_missionMainDataDict.Add (key, value);
			}
		}
	}

}
