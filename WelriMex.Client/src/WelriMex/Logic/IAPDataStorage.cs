/*
 * Loads the iap plist when constructed and turns each integer-string key and its dictionary value
 * into an IAPData built by DataUtility.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class IAPDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "iap";
		private Dictionary<int, IAPData> m_iapDataDict;
		public IAPDataStorage(string path)
		{
			Load<IAPDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, IAPData> IAPDataDict
		{
			get { return m_iapDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_iapDataDict = new Dictionary<int, IAPData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				// A non-integer key throws FormatException, and keys that parse to the same int,
				// such as "7" and "07", make Add throw ArgumentException.
				int key = int.Parse(pairs.Key);
				m_iapDataDict.Add(key, WelriMex.Data.DataUtility<IAPData>.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
