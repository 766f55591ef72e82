/*
 * Loads crafting recipes from the "craft" plist into a dictionary keyed by integer recipe number.
 * The constructor hands the joined path to the inherited generic Load. The overridden Load(PList)
 * walks each top-level entry and stores it, and CraftDataDict exposes that same dictionary. Each
 * recipe row becomes a CraftData through its static LoadFromPlist.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class CraftDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "craft";

		//--------------------------------------

		Dictionary<int, CraftData> m_craftDataDict;

		//--------------------------------------

		public CraftDataStorage( string path ) {
			// The folder path and file name are joined with no separator, so path must end with
			// one: "data/" gives "data/craft".
			Load<CraftDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, CraftData> CraftDataDict {
			get {
				return m_craftDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			// A fresh dictionary replaces any earlier one, so a second Load drops old entries
			// rather than merging.
			m_craftDataDict = new Dictionary<int, CraftData>();
			foreach( var kvp in plist ) {
				// Keys must be decimal integers, or int.Parse throws. "1" and "01" both parse to
				// 1, and the second Add then throws.
				int id = int.Parse( kvp.Key );
				m_craftDataDict.Add( id, CraftData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class CraftData
	{
		public int type { get; set; }
		public int grade { get; set; }
		/// <summary>
		/// Always five pairs, material1 to material5 in that order, each holding the "materialN"
		/// value and the "materialN_count" value. Pairs of zeros are kept, not filtered out.
		/// </summary>
		public List<System.Tuple<int, int>> materialList;
		public int cost { get; set; }
		public int result_value { get; set; }
		public int result_type { get; set; }

		public CraftData() {
		}

		public static CraftData LoadFromPlist( Data.PList plist ) {
			CraftData data = new CraftData();
			// Each key must hold a boxed int, or the unboxing cast throws InvalidCastException.
			data.type = ( int )plist[ "type" ];
			data.grade = ( int )plist[ "grade" ];

			data.materialList = new List<System.Tuple<int, int>>();
			data.materialList.Add( new System.Tuple<int, int>( ( int )plist[ "material1" ], ( int )plist[ "material1_count" ] ) );
			data.materialList.Add( new System.Tuple<int, int>( ( int )plist[ "material2" ], ( int )plist[ "material2_count" ] ) );
			data.materialList.Add( new System.Tuple<int, int>( ( int )plist[ "material3" ], ( int )plist[ "material3_count" ] ) );
			data.materialList.Add( new System.Tuple<int, int>( ( int )plist[ "material4" ], ( int )plist[ "material4_count" ] ) );
			data.materialList.Add( new System.Tuple<int, int>( ( int )plist[ "material5" ], ( int )plist[ "material5_count" ] ) );

			data.cost = ( int )plist[ "cost" ];
			data.result_value = ( int )plist[ "result_value" ];
			data.result_type = ( int )plist[ "result_type" ];
			return data;
		}
	}
}
