/*
 * Loads effect definitions from the "effect" plist into a dictionary keyed by integer id. Each row
 * is turned into an EffectData by the generic DataUtility loader. EffectData has no parser of its
 * own; it declares only settable properties and a parameterless constructor.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class EffectDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "effect";

		//--------------------------------------

		Dictionary<int, EffectData> m_effectDataDict;

		//--------------------------------------

		public EffectDataStorage( string path ) {
			Load<EffectDataStorage>( path + m_kPlistFileName, true );
		}

		public Dictionary<int, EffectData> EffectDataDict {
			get {
				return m_effectDataDict;
			}
		}

		//----------------------------

		public override void Load( Data.PList plist ) {
			m_effectDataDict = new Dictionary<int, EffectData>();
			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				// A key that does not parse as an int, or two keys that parse to the same number,
				// stops the load with an exception.
				m_effectDataDict.Add( id, Data.DataUtility<EffectData>.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class EffectData
	{
		public EffectData() {
		}
		public int effect { get; set;}
		public int value_type { get; set;}
		public float value { get; set;}
		public int target { get; set;}
		public int target_id { get; set;}
		public int apply { get; set;}
		public int duration { get; set;}
		public string icon { get; set;}
		public string desc { get; set;}
	}
}
