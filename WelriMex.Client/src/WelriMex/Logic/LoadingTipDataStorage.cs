/*
 * Loads the loadingtip plist when constructed and maps each integer-string key to a LoadingTipData
 * that DataUtility builds from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class LoadingTipDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "loadingtip";
		private Dictionary<int, LoadingTipData> m_loadingTipDataDict;
		public LoadingTipDataStorage(string path)
		{
			Load<LoadingTipDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, LoadingTipData> LoadingTipDataDict
		{
			get { return m_loadingTipDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			// A fresh dictionary is created on each call, so a second Load replaces the earlier
			// entries rather than merging with them.
			m_loadingTipDataDict = new Dictionary<int, LoadingTipData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				m_loadingTipDataDict.Add(key, WelriMex.Data.DataUtility<LoadingTipData>.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
