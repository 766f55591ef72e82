/*
 * Builds a table of per-creature height and chest values from the "CreatureProperties" plist,
 * keyed by integer id. Load fills the dictionary and CreaturePropertiesDataDict hands it out.
 * attachBeforeDataStorage instead makes this storage point at another storage's dictionary.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class CreaturePropertiesStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "CreatureProperties";

		//--------------------------------------

		Dictionary<int, CreaturePropertiesData> m_creaturePropertiesDataDict;

		//--------------------------------------

		public CreaturePropertiesStorage( string path ) {
			Load<CreaturePropertiesStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, CreaturePropertiesData> CreaturePropertiesDataDict {
			get {
				return m_creaturePropertiesDataDict;
			}
		}

		//----------------------------

		private void attachBeforeDataStorage( CreaturePropertiesStorage beforeDataStorage ) {
			// Only the reference is taken, so both storages then share one dictionary and a change
			// made through either shows in both.
			m_creaturePropertiesDataDict = beforeDataStorage.m_creaturePropertiesDataDict;
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_creaturePropertiesDataDict = new Dictionary<int, CreaturePropertiesData>();

			foreach( var kvp in plist ) {
				m_creaturePropertiesDataDict.Add( int.Parse (kvp.Key), CreaturePropertiesData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class CreaturePropertiesData
	{
		public float height;
		public float chest;

		public CreaturePropertiesData() {
		}

		public static CreaturePropertiesData LoadFromPlist( Data.PList plist ) {
			CreaturePropertiesData data = new CreaturePropertiesData();

			// Unboxing with (float) needs the stored value to be exactly a boxed float. A boxed
			// double or int throws InvalidCastException.
			data.height = ( float )plist[ "height" ];
			data.chest = ( float )plist[ "chest" ];

			return data;
		}
	}
}
