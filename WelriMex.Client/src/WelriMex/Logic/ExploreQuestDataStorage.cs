/*
 * Loads explore quests from "explore_quest", keyed by integer id. ExploreQuestData.LoadFromPlist
 * copies the scalar fields one-to-one. It also gathers up to four optional member requirements
 * into a dictionary keyed by slot number.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class ExploreQuestDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "explore_quest";

		//--------------------------------------

		Dictionary<int, ExploreQuestData> m_exploreQuestDataDict;

		//--------------------------------------

		public ExploreQuestDataStorage( string path ) {
			Load<ExploreQuestDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, ExploreQuestData> ExploreQuestDataDict {
			get {
				return m_exploreQuestDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_exploreQuestDataDict = new Dictionary<int, ExploreQuestData>();

			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				ExploreQuestData dat = ExploreQuestData.LoadFromPlist( ( Data.PList )kvp.Value );
				m_exploreQuestDataDict.Add( id, dat );
			}
		}
	}

	[Serializable]
	public class ExploreQuestData
	{
		public string name { get; set;}
		public string desc { get; set;}
		public int explore_type_id { get; set; }
		public int prob { get; set;}
		public int level { get; set;}
		public int member_num { get; set;}
		public int required_time { get; set;}
		public int reset_time { get; set;}
		public int advent_time { get; set;}
		public int reward { get; set;}
		public int required_gold { get; set;}
		public int character_exp { get; set;}

		/// <summary>
		/// Keyed by slot number 1 to 4. Item1 is the "mN_type" value and Item2 the "mN_grade"
		/// value.
		/// </summary>
		public Dictionary<int, System.Tuple <int, int>> member;

		public ExploreQuestData() {
		}

		public static ExploreQuestData LoadFromPlist( Data.PList plist ) {
			ExploreQuestData data = new ExploreQuestData();

			data.name = ( string )plist[ "name" ];
			data.desc = ( string )plist[ "desc" ];
			data.explore_type_id = ( int )plist[ "explore_type_id" ];
			data.prob = ( int )plist[ "prob" ];
			data.level = ( int )plist[ "level" ];
			// member_num is stored as read and is not checked against how many member slots are
			// present.
			data.member_num = ( int )plist[ "member_num" ];
			data.required_time = ( int )plist[ "required_time" ];
			data.reset_time = ( int )plist[ "reset_time" ];
			data.advent_time = ( int )plist[ "advent_time" ];
			data.reward = ( int )plist[ "reward" ];
			data.required_gold = ( int )plist[ "required_gold" ];
			data.character_exp = ( int )plist[ "character_exp" ];

			data.member = new Dictionary<int, System.Tuple <int, int>>();
			// A slot is kept only when its "mN_type" key exists, and then "mN_grade" is read too.
			// Slot numbers are kept, so m1 and m3 alone give keys 1 and 3 with a gap at 2.
			for( int i = 1; i <= 4; ++i ) {
				string key   = "m" + i + "_type";
				string grade = "m" + i + "_grade";
				// Only the type key is tested. A present type with a missing grade relies on
				// whatever the PList indexer does for an absent key.
				if( plist.ContainsKey( key ) ) {
					data.member.Add( i, new System.Tuple <int, int>( ( int )plist[ key ], ( int )plist[ grade ] ) );
				}
			}

			return data;
		}
	}
}
