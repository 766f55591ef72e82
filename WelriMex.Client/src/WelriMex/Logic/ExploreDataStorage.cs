/*
 * Loads explore definitions from "explore" into a dictionary keyed by integer id. The generic
 * DataUtility loader fills each row into an ExploreData, which holds an opening level, an explore
 * type and a time type.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class ExploreDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "explore";

		//--------------------------------------

		Dictionary<int, ExploreData> m_exploreDataDict;

		//--------------------------------------

		public ExploreDataStorage( string path ) {
			Load<ExploreDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, ExploreData> ExploreDataDict {
			get {
				return m_exploreDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_exploreDataDict = new Dictionary<int, ExploreData>();
			// Keys must parse as integers and stay distinct after parsing, or the load throws.
			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_exploreDataDict.Add( id, Data.DataUtility<ExploreData>.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class ExploreData
	{
		public ExploreData() {
		}
		public int open_level { get; set;}
		public int explore_type { get; set;}
		public int time_type { get; set;}
	}
}
