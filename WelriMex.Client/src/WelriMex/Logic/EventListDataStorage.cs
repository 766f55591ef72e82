/*
 * Loads the event list from "event_list" into a dictionary keyed by integer id. Each EventListData
 * holds an event type, a web link, ios and aos values, link data, an image name and start and end
 * times. A single object initializer builds it.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EventListDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "event_list";

		//--------------------------------------

		Dictionary<int, EventListData> m_eventListDataDict;

		//--------------------------------------

		public EventListDataStorage( string path ) {
			Load<EventListDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EventListData> EventListDataDict {
			get {
				return m_eventListDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			// The dictionary is assigned before the loop, so an exception partway through leaves
			// it partly filled.
			m_eventListDataDict = new Dictionary<int, EventListData>();

			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_eventListDataDict.Add( id, EventListData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}
	
	[Serializable]
	public class EventListData
	{
		public EventListData() {
		}
		public int event_type { get; set;}
		public string web_link { get; set;}
		public int ios { get; set;}
		public int aos { get; set;}
		public int link_data { get; set;}
		public string event_image { get; set;}
		public DateTime start_time { get; set;}
		public DateTime end_time { get; set;}

		public static EventListData LoadFromPlist( Data.PList plist ) {
			// Dates use the invariant culture, so parsing does not vary with the device locale. If
			// any cast or parse throws, no object is returned and the whole Load stops.
			return new EventListData() {
				event_type = ( int )plist[ "event_type" ],
				web_link = ( string )plist[ "web_link" ],
				ios = ( int )plist[ "ios" ],
				aos = ( int )plist[ "aos" ],
				link_data = ( int )plist[ "link_data" ],
				event_image = ( string )plist[ "event_image" ],
				start_time = System.Convert.ToDateTime ((string)plist [ "start_time" ], System.Globalization.CultureInfo.InvariantCulture ),
				end_time = System.Convert.ToDateTime ((string)plist [ "end_time" ], System.Globalization.CultureInfo.InvariantCulture )
			};
		}
	}
}
