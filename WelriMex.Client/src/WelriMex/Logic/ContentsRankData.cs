/*
 * Loads rank reward tables. Each top-level key maps to a list of rows, and ContentsRankData groups
 * those rows by rank_type into lists of (rank_max, rank_reward, mail) tuples.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;
using PelbeLor.Library;

namespace WelriMex.Logic
{
	[System.Serializable]
	public class ContentsRankDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "contents_rank";
		
		private Dictionary<int, ContentsRankData> m_contentsRankDataDict;
		public Dictionary<int, ContentsRankData> ContentsRankDataDict { get { return m_contentsRankDataDict; } }
		
		public ContentsRankDataStorage(string path)
		{
			Load<ContentsRankDataStorage>(path + m_kPlistFileName, true);
		}

		public override void Load(PList plist)
		{
			m_contentsRankDataDict = new Dictionary<int, ContentsRankData>();

			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				// Each value here is a list rather than a dictionary, so it is cast to
				// List<object>.
				m_contentsRankDataDict.Add(key, ContentsRankData.LoadFromPlist((List<object>)keyValue.Value));
			}
		}
	}

	[System.Serializable]
	public class ContentsRankData
	{
		public Dictionary<int, List<Tuple<int, int, int>>> rankReward;

		public ContentsRankData() { }

		public static ContentsRankData LoadFromPlist(List<object> plist)
		{
			var instance = new ContentsRankData();

			instance.rankReward = new Dictionary<int, List<Tuple<int, int, int>>>();
			foreach (var data in plist)
			{
				var obj = (PList)data;
				int type = (int)obj["rank_type"];
				int rank = (int)obj["rank_max"];
				int rewardGroupId = (int)obj["rank_reward"];
				int mail = (int)obj["mail"];
				
				// The group for a type is created the first time that type appears, and later rows
				// are appended to it, so rows keep their list order within each type. Rows of type
				// 1 with rank_max 10 and 50 and one row of type 2 with rank_max 3 give {1:
				// [(10,…), (50,…)], 2: [(3,…)]}.
				if (!instance.rankReward.ContainsKey(type))
				{
					instance.rankReward.Add(type, new List<Tuple<int, int, int>>());
				}
				instance.rankReward[type].Add(new Tuple<int, int, int>(rank, rewardGroupId, mail));
			}

			return instance;
		}
	}
}
