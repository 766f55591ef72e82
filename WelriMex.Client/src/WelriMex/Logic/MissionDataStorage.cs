/*
 * Loads the mission plist when constructed and, in one pass, builds the mission table plus three
 * derived indexes: the mission that follows a given one, the missions at each account_level, and
 * the highest group among type 3 missions.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MissionDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "mission";
		private Dictionary<int, MissionData> m_missionDataDict;
		/// <summary>
		/// Maps a mission key to the key of the mission that names it as pre_mission; a row 12 with
		/// pre_mission 11 adds the entry 11, 12.
		/// </summary>
		private Dictionary<int, int> m_nextMissionDict;
		private Dictionary<int, List<int>> m_levelMissionDict;
		private int m_lastStoryMissionGroup;

		public MissionDataStorage(string path)
		{
			Load<MissionDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, MissionData> MissionDataDict
		{
			get { return m_missionDataDict;}
		}

		public Dictionary<int, int> NextMissionDict
		{
			get { return m_nextMissionDict;}
		}

		public Dictionary<int, List<int>> LevelMissionDict
		{
			get { return m_levelMissionDict;}
		}

		public int LastStoryMissionGroup
		{
			get { return m_lastStoryMissionGroup;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_missionDataDict = new Dictionary<int, MissionData>();
			m_nextMissionDict = new Dictionary<int, int>();
			m_levelMissionDict = new Dictionary<int, System.Collections.Generic.List<int>>();

			int missionStory = 3;

			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				MissionData value = WelriMex.Data.DataUtility<MissionData>.LoadFromPlist((WelriMex.Data.PList)pairs.Value);
				m_missionDataDict.Add (key, value);
				if (value.pre_mission != 0)
				{
					// If two missions name the same pre_mission, Add throws ArgumentException, so
					// each mission leads to at most one next mission.
					m_nextMissionDict.Add (value.pre_mission, key);
				}
				if (!m_levelMissionDict.ContainsKey (value.account_level))
				{
					m_levelMissionDict.Add (value.account_level, new System.Collections.Generic.List<int> ());
				}
				m_levelMissionDict [value.account_level].Add (key);
				
				if(value.type == missionStory)
				{
					// Starts from the field's default of 0 and is not reset, so with no type 3
					// rows it stays 0; groups 2, 5 and 4 give 5.
					m_lastStoryMissionGroup = System.Math.Max (
						m_lastStoryMissionGroup, value.group);
				}
			}
		}
	}

}
