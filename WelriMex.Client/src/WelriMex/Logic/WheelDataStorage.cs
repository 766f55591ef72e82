/*
 * Loads the "Wheel" plist into a dictionary of WheelData keyed by integer id. The constructor
 * passes the folder path joined to the file name to the base Load<T>. The Load(PList) override
 * rebuilds the dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    [PlistDataSaveKey(typeof(WheelDataStorage), "Wheel")]
    public class WheelDataStorage : LogicDataStorageBase
    {
		private const string m_kPlistFileName = "Wheel";
		#region cache data
		private Dictionary<int, WheelData> m_wheelDataDict;
		#endregion
		#region ctor
		public WheelDataStorage (string path)
		{
			Load<WheelDataStorage>(path + m_kPlistFileName, true);
		}
		#endregion
		#region easy access
		public Dictionary<int, WheelData> WheelDataDict {
			get { return m_wheelDataDict; }
		}

		#endregion
		#region implement abstract interface
		
		public override void Load (PList plist)
		{
			m_wheelDataDict = new Dictionary<int, WheelData>();
			foreach (KeyValuePair<string, object> keyValue in plist) 
			{
				// Keys must be integer text, and a duplicate id makes Add throw.
				var idx = int.Parse (keyValue.Key);
				m_wheelDataDict.Add (idx, WheelData.LoadFromPlist ((PList)keyValue.Value));
			}
		}
		#endregion
    }
}
