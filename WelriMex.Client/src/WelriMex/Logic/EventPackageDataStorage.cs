/*
 * Loads event packages from "event_package", keyed by integer id. Each package has start and end
 * times and an ordered list of contents. The generic DataUtility loader builds each content row
 * into an EventPackageContentData with give, reward and mail fields.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	public class EventPackageDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "event_package";

		//--------------------------------------

		Dictionary<int, EventPackageData> m_eventPackageDataDict;

		//--------------------------------------

		public EventPackageDataStorage( string path ) {
			Load<EventPackageDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EventPackageData> EventPackageDataDict {
			get {
				return m_eventPackageDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			// Each Load replaces the dictionary. Non-numeric or repeated ids throw from int.Parse
			// or Add.
			m_eventPackageDataDict = new Dictionary<int, EventPackageData>();

			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_eventPackageDataDict.Add( id, EventPackageData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}
	
	[Serializable]
	public class EventPackageData
	{
		public DateTime start_time { get; set;}
		public DateTime end_time { get; set;}
		public List<EventPackageContentData> contentList;

		public EventPackageData() {
		}
		
		public static EventPackageData LoadFromPlist( Data.PList plist ) {
			EventPackageData data = new EventPackageData();
			// Start and end parse with the invariant culture; their order is not checked.
			data.start_time = System.Convert.ToDateTime ((string)plist [ "start_time" ], System.Globalization.CultureInfo.InvariantCulture );
			data.end_time = System.Convert.ToDateTime ((string)plist [ "end_time" ], System.Globalization.CultureInfo.InvariantCulture );
			
			data.contentList = new List<EventPackageContentData>();
			// The contents field is an array (List<object>). Rows keep their array order in
			// contentList and carry no key of their own.
			foreach ( var plist2 in ( List<object> )plist[ "event_package_contents" ] ) {
				var content = Data.DataUtility<EventPackageContentData>.LoadFromPlist( ( Data.PList )plist2 );
				data.contentList.Add( content );
			}
			return data;
		}
	}
	
	/// <summary>
	/// Has no LoadFromPlist of its own; rows reach it only through
	/// DataUtility&lt;EventPackageContentData&gt;.
	/// </summary>
	[Serializable]
	public class EventPackageContentData
	{
		public int give_type { get; set;}
		public int give_value { get; set;}
		public int reward_type { get; set;}
		public int reward_product { get; set;}
		public int reward_count { get; set;}
		public int mail { get; set;}

		public EventPackageContentData() {
		}
	}
}
