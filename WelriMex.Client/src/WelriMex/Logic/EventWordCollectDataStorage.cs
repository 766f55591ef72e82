/*
 * Loads word-collection events from "event_wordcollect", keyed by integer id. Each event carries a
 * name, a description, counts and dates, plus two lookups. Words are keyed by their "word" value
 * and list the letters needed and a reward. Letters are keyed by their "item" value with a
 * description. EventWordCollectData.LoadFromPlist reads both arrays and passes each word row to
 * EventWordCollectWordData.LoadFromPlist.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EventWordCollectDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "event_wordcollect";

		//--------------------------------------

		Dictionary<int, EventWordCollectData> m_eventWordCollectDataDict;

		//--------------------------------------
		public EventWordCollectDataStorage( string path ) {
			Load<EventWordCollectDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EventWordCollectData> EventWordCollectDataDict {
			get {
				return m_eventWordCollectDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_eventWordCollectDataDict = new Dictionary<int, EventWordCollectData>();

			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_eventWordCollectDataDict.Add( id, EventWordCollectData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EventWordCollectData
	{
		public string name;
		public string desc;
		public int word_num;
		public int event_drop;
		public DateTime start_time;
		public DateTime end_time;
		
		/// <summary>
		/// Keyed by each row's own "word" value, not by array position. Two rows with the same
		/// value make Add throw.
		/// </summary>
		public Dictionary <int, EventWordCollectWordData> wordList;
		/// <summary>
		/// Maps the "item" value of each letter row to that row's "desc" string.
		/// </summary>
		public Dictionary <int, string> letterList;
		
		public EventWordCollectData() {
		}

		public static EventWordCollectData LoadFromPlist( Data.PList plist ) {
			EventWordCollectData data = new EventWordCollectData();
			data.name = ( string )plist[ "name" ];
			data.desc = ( string )plist[ "desc" ];
			// word_num is stored as read and is not compared with the number of word rows or
			// letters.
			data.word_num = ( int )plist[ "word_num" ];
			data.event_drop = ( int )plist[ "event_drop" ];
			// Dates parse with the invariant culture.
			data.start_time = System.Convert.ToDateTime ((string)plist [ "start_time" ], System.Globalization.CultureInfo.InvariantCulture );
			data.end_time = System.Convert.ToDateTime ((string)plist [ "end_time" ], System.Globalization.CultureInfo.InvariantCulture );

			data.wordList = new Dictionary <int, EventWordCollectWordData>();
			foreach( var kvp in (List<object>)plist[ "event_wordcollect_list" ] ) {
				var pl = ( Data.PList )kvp;
				// The same row PList is passed whole to the word loader, so both the key and the
				// word's fields come from one row.
				data.wordList.Add( ( int )pl[ "word" ], EventWordCollectWordData.LoadFromPlist( pl ) );
			}
			
			data.letterList = new Dictionary <int, string> ();
			foreach ( var kvp in (List<object>)plist[ "event_wordcollect_letters" ] ) {
				var pl = ( Data.PList )kvp;
				// A repeated "item" value throws from Add, stopping the whole event's load.
				data.letterList.Add( ( int )pl[ "item" ], ( string )pl[ "desc" ] );
			}
			
			return data;
		}
	}

	[Serializable]
	public class EventWordCollectWordData
	{
		public List<int> letterList;
		public int reward_count;
		public int reward;
		public int reward_mail;
		
		public EventWordCollectWordData() {
		}

		public static EventWordCollectWordData LoadFromPlist( Data.PList plist ) {
			EventWordCollectWordData data = new EventWordCollectWordData();

			// Eight letter slots are read in order and then zeros are dropped, so the list keeps
			// slot order with no gaps. For example, 3, 5, 0, 9, 0, 0, 0, 0 gives [3, 5, 9].
			data.letterList = new List<int>();
			data.letterList.Add( ( int )plist[ "letter1" ] );
			data.letterList.Add( ( int )plist[ "letter2" ] );
			data.letterList.Add( ( int )plist[ "letter3" ] );
			data.letterList.Add( ( int )plist[ "letter4" ] );
			data.letterList.Add( ( int )plist[ "letter5" ] );
			data.letterList.Add( ( int )plist[ "letter6" ] );
			data.letterList.Add( ( int )plist[ "letter7" ] );
			data.letterList.Add( ( int )plist[ "letter8" ] );
			data.letterList.RemoveAll( x => { return x == 0; } );
			data.reward_count = ( int )plist[ "reward_count" ];
			data.reward = ( int )plist[ "reward" ];
			data.reward_mail = ( int )plist[ "reward_mail" ];
			return data;
		}
	}
}
