/*
 * Loads global drop events from "event_globaldrop", keyed by integer id. Each event has a start
 * and end time. It also has a table from dungeon type to a pair of drop table and rate, built from
 * a nested array of rows.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EventGlobalDropDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "event_globaldrop";

		//--------------------------------------

		Dictionary<int, EventGlobalDropData> m_eventGlobalDropDataDict;

		//--------------------------------------

		public EventGlobalDropDataStorage( string path ) {
			Load<EventGlobalDropDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EventGlobalDropData> EventGlobalDropDataDict {
			get {
				return m_eventGlobalDropDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_eventGlobalDropDataDict = new Dictionary<int, EventGlobalDropData>();

			foreach ( var kvp in plist ) {
				int id = int.Parse (kvp.Key);
				m_eventGlobalDropDataDict.Add( id, EventGlobalDropData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EventGlobalDropData
	{
		public DateTime start_time;
		public DateTime end_time;
		/// <summary>
		/// Item1 is the row's "drop_table" value and Item2 is its "rate". There is one entry per
		/// dungeon type.
		/// </summary>
		public Dictionary <GlobalDropDungeonType, System.Tuple<int, int>> probDict;

		public EventGlobalDropData() {
		}

		public static EventGlobalDropData LoadFromPlist( Data.PList plist ) {
			EventGlobalDropData data = new EventGlobalDropData();
			// Convert.ToDateTime parses with the invariant culture, so the same string gives the
			// same date on every device.
			data.start_time = System.Convert.ToDateTime ((string)plist [ "start_time" ], System.Globalization.CultureInfo.InvariantCulture );
			data.end_time = System.Convert.ToDateTime ((string)plist [ "end_time" ], System.Globalization.CultureInfo.InvariantCulture );
			
			data.probDict = new Dictionary<GlobalDropDungeonType, System.Tuple <int, int>> ();
			// This field is an array (List<object>), not a keyed PList, so its rows have no ids of
			// their own.
			foreach ( var plist2 in ( List<object> )plist[ "event_globaldrop_list" ] ) {
				var pl = ( Data.PList )plist2;
				// The int is cast to GlobalDropDungeonType without a range check, so an unknown
				// number becomes an unnamed enum value. Two rows with the same drop_battle make
				// Add throw.
				data.probDict.Add( ( GlobalDropDungeonType )( int )pl["drop_battle"], new System.Tuple<int, int>( ( int )pl["drop_table"], ( int )pl["rate"] ) );
			}
			return data;
		}
	}
}
