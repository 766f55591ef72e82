/*
 * Loads the mail plist when constructed and maps each integer-string key to a MailData that
 * DataUtility builds from that key's dictionary.
 */
using System;
using System.Collections.Generic;
namespace WelriMex.Logic {
	[System.Serializable]
	public class MailDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "mail";
		private Dictionary<int, MailData> m_mailDataDict;
		public MailDataStorage(string path)
		{
			// Passing true matches the default, so this loads through the asset-bundle loader like
			// the other storages.
			Load<MailDataStorage>(path + m_kPlistFileName, true);
		}

		public Dictionary<int, MailData> MailDataDict
		{
			get { return m_mailDataDict;}
		}

		public override void Load(WelriMex.Data.PList plist)
		{
			m_mailDataDict = new Dictionary<int, MailData>();
			foreach(KeyValuePair<string, object> pairs in plist)
			{
				int key = int.Parse(pairs.Key);
				m_mailDataDict.Add(key, WelriMex.Data.DataUtility<MailData>.LoadFromPlist((WelriMex.Data.PList)pairs.Value));
			}
		}
	}

}
