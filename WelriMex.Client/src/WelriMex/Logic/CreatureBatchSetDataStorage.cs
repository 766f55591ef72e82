/*
 * Reads the "CreatureBatchSet" plist as a two-level table in which each numbered set holds
 * numbered batch entries. The storage's Load parses the outer keys and
 * CreatureBatchSetData.LoadFromPlist parses the inner keys. Each inner row is built by the generic
 * DataUtility loader into a CreatureBatchData with x, y and attackTimeCorrect.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class CreatureBatchSetDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "CreatureBatchSet";

		//--------------------------------------

		Dictionary<int, CreatureBatchSetData> m_creatureBatchSetDataDict;

		//--------------------------------------

		public CreatureBatchSetDataStorage( string path ) {
			Load<CreatureBatchSetDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, CreatureBatchSetData> CreatureBatchSetDataDict {
			get {
				return m_creatureBatchSetDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_creatureBatchSetDataDict = new Dictionary<int, CreatureBatchSetData>();

			foreach( var kvp in plist ) {
				// Outer keys go through int.Parse, so "1" and "01" would collide and Add would
				// throw.
				m_creatureBatchSetDataDict.Add( int.Parse (kvp.Key), CreatureBatchSetData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class CreatureBatchSetData
	{
		public Dictionary<int, CreatureBatchData> batch;

		public CreatureBatchSetData() {
		}

		public static CreatureBatchSetData LoadFromPlist( Data.PList plist ) {
			CreatureBatchSetData data = new CreatureBatchSetData();

			data.batch = new Dictionary<int, CreatureBatchData>();
			foreach( var kvp in plist) {
				// Inner keys are parsed the same way. Each set gets its own dictionary, so equal
				// batch numbers in different sets do not clash.
				data.batch.Add( int.Parse( kvp.Key ), Data.DataUtility<CreatureBatchData>.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
			return data;
		}
	}

	[Serializable]
	public class CreatureBatchData
	{
		public float x { get; set; }
		public float y { get; set; }
		public float attackTimeCorrect { get; set; }
		
		public CreatureBatchData() {
		}
	}
}
