/*
 * Wraps the whole "first_provide" plist as one FirstProvideData stored under key 0. Unlike the
 * other storages, Load does not walk the top-level keys, so after it runs the dictionary holds
 * exactly one entry.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class FirstProvideDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "first_provide";

		//--------------------------------------

		Dictionary<int, FirstProvideData> m_firstProvideDataDict;

		//--------------------------------------

		public FirstProvideDataStorage( string path ) {
			Load<FirstProvideDataStorage>( path + m_kPlistFileName, true );
		}


		public Dictionary<int, FirstProvideData> FirstProvideDataDict {
			get {
				return m_firstProvideDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_firstProvideDataDict = new Dictionary<int, FirstProvideData>();

			// Callers reach the data through key 0.
			m_firstProvideDataDict.Add( 0, FirstProvideData.LoadFromPlist( plist ) );
		}
	}
}
