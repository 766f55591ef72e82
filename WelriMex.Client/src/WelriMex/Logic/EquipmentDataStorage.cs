/*
 * Loads equipment definitions from "equipment" into a dictionary keyed by integer id, and
 * EquipmentData.LoadFromPlist parses each row. Most fields are copied one-to-one from keys of the
 * same name. The four ability slots are folded into a compact abilityList.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EquipmentDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "equipment";

		//--------------------------------------

		Dictionary<int, EquipmentData> m_equipmentDataDict;

		//--------------------------------------

		public EquipmentDataStorage( string path ) {
			Load<EquipmentDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EquipmentData> EquipmentDataDict {
			get {
				return m_equipmentDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_equipmentDataDict = new Dictionary<int, EquipmentData>();
			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_equipmentDataDict.Add( id, EquipmentData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EquipmentData
	{
		public EquipmentData() {
		}
		public int parts { get; set;}
		public int grade { get; set;}
		public string name { get; set;}
		public string resource { get; set;}
		public int enhance { get; set;}
		public int upgrade { get; set;}
		public int enhance_ID { get; set;}
		public int enhance_level_max { get; set;}
		public int sell_price { get; set;}
		public List<int> abilityList { get; set;}
		public int craft_ID { get; set;}

		public static EquipmentData LoadFromPlist( Data.PList plist ) {
			EquipmentData data = new EquipmentData();
			// Every scalar key must hold a boxed int or string matching its cast, or
			// InvalidCastException is thrown.
			data.parts = ( int )plist[ "parts" ];
			data.grade = ( int )plist[ "grade" ];
			data.name = ( string )plist[ "name" ];
			data.resource = ( string )plist[ "resource" ];
			data.enhance = ( int )plist[ "enhance" ];
			data.upgrade = ( int )plist[ "upgrade" ];
			data.enhance_ID = ( int )plist[ "enhance_ID" ];
			data.enhance_level_max = ( int )plist[ "enhance_level_max" ];
			data.craft_ID = ( int )plist[ "craft_ID" ];
			data.sell_price = ( int )plist [ "sell_price" ];

			data.abilityList = new List<int>();
			// Reads ability1_ID to ability4_ID and keeps only non-zero values, in slot order. The
			// list holds 0 to 4 entries and slot positions are lost: 12, 0, 7, 0 gives [12, 7].
			for( int i = 1; i <= 4; ++i ) {
				string key = string.Format( "ability{0}_ID", i );
				if( ( int )plist[ key ] != 0 ) {
					data.abilityList.Add( ( int )plist[key] );
				}
			}

			return data;
		}
	}
}
