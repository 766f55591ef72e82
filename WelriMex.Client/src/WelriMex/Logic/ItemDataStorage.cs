/*
 * Loads the item plist when constructed and maps each integer-string key to an ItemData that
 * DataUtility builds from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class ItemDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "item";
		private Dictionary<int, ItemData> m_itemDataDict;
		public ItemDataStorage(string path)
		{
			Load<ItemDataStorage>(path + m_kPlistFileName);
		}

		public Dictionary<int, ItemData> ItemDataDict
		{
			get { return m_itemDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_itemDataDict = new Dictionary<int, ItemData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				// Each value must be a PList, or the cast throws InvalidCastException and stops
				// the load partway.
				m_itemDataDict.Add(key, WelriMex.Data.DataUtility<ItemData>.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
