/*
 * Loads equipment enhancement tables from "equip_enhance". Each integer id maps to an
 * EquipEnhanceData, whose levelList maps an integer level key to the cost of that step. A level
 * step holds a gold cost and three material pairs. Parsing is nested: the storage's Load reads
 * ids, EquipEnhanceData.LoadFromPlist reads level keys, and EquipEnhanceLevelData.LoadFromPlist
 * reads each step.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EquipEnhanceDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "equip_enhance";

		//--------------------------------------

		Dictionary<int, EquipEnhanceData> m_equipEnhanceDataDict;

		//--------------------------------------

		public EquipEnhanceDataStorage( string path ) {
			Load<EquipEnhanceDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EquipEnhanceData> EquipEnhanceDataDict {
			get {
				return m_equipEnhanceDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_equipEnhanceDataDict = new Dictionary<int, EquipEnhanceData>();

			foreach( var kvp in plist ) {
				int id = int.Parse (kvp.Key);
				m_equipEnhanceDataDict.Add( id, EquipEnhanceData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EquipEnhanceData
	{
		/// <summary>
		/// A dictionary, not a list. Lookup is by parsed level key, so levels need not be
		/// contiguous or start at zero.
		/// </summary>
		public Dictionary<int, EquipEnhanceLevelData> levelList;

		public EquipEnhanceData() {
		}

		public static EquipEnhanceData LoadFromPlist( Data.PList plist ) {
			EquipEnhanceData data = new EquipEnhanceData();
			data.levelList = new Dictionary<int, EquipEnhanceLevelData>();
			foreach( var kvp in plist ) {
				// Level keys must parse as integers and be distinct after parsing, or Add throws.
				int s = int.Parse (kvp.Key);
				data.levelList.Add( s, EquipEnhanceLevelData.LoadFromPlist( (Data.PList)kvp.Value ) );
			}
			return data;
		}
	}

	[Serializable]
	public class EquipEnhanceLevelData
	{
		public int gold_cost { get; set; }
		public List<System.Tuple<int, int>> materialList;

		public EquipEnhanceLevelData() {
		}

		public static EquipEnhanceLevelData LoadFromPlist( Data.PList plist ) {
			EquipEnhanceLevelData data = new EquipEnhanceLevelData();
			
			data.gold_cost = (int)plist["gold_cost"];
			// Always three pairs, from material1/material1_count to material3/material3_count, in
			// that order. Zero pairs are kept. Crafting recipes, by contrast, carry five pairs.
			data.materialList = new List<System.Tuple<int, int>>();
			data.materialList.Add( new System.Tuple<int, int>( (int)plist["material1"], (int)plist["material1_count"] ) );
			data.materialList.Add( new System.Tuple<int, int>( (int)plist["material2"], (int)plist["material2_count"] ) );
			data.materialList.Add( new System.Tuple<int, int>( (int)plist["material3"], (int)plist["material3_count"] ) );
			
			return data;
		}
	}
}
