/*
 * Loads equipment ability rows from "equip_ability" into a dictionary keyed by integer id. The
 * generic DataUtility loader builds each row into an EquipAbilityData. That type holds an ability
 * type, a base value, a value type and a level-up range given by a min and a max.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EquipAbilityDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "equip_ability";

		//--------------------------------------

		Dictionary<int, EquipAbilityData> m_equipAbilityDataDict;

		//--------------------------------------

		public EquipAbilityDataStorage( string path ) {
			Load<EquipAbilityDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EquipAbilityData> EquipAbilityDataDict {
			get {
				return m_equipAbilityDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_equipAbilityDataDict = new Dictionary<int, EquipAbilityData>();
			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				// Each call to Load starts from a new dictionary. int.Parse and Add throw on
				// non-numeric or repeated ids.
				m_equipAbilityDataDict.Add( id, Data.DataUtility<EquipAbilityData>.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EquipAbilityData
	{
		public EquipAbilityData() {
		}
		public int ability_type { get; set;}
		public int ability_base_value { get; set;}
		public int value_type { get; set;}
		public int level_up_value_min { get; set;}
		public int level_up_value_max { get; set;}
	}
}
