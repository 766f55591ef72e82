/*
 * Loads screen positions for chapter maps. Each chapter row holds its stages keyed by the
 * stage_position keys, and each stage holds an x/y point plus an ordered list of dot points. Stage
 * and dot coordinates come from strings parsed as floats. The storage keys rows by int.Parse of
 * the top-level key and throws on non-integer or repeated keys.
 */
using System;
using System.Collections.Generic;

using WelriMex.Data;

namespace WelriMex.Logic
{
	[Serializable]
	public class ChapterPositionDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "chapter_position";

		private Dictionary<int, ChapterPositionData> m_chapterPositionDataDict;
		public Dictionary<int, ChapterPositionData> ChapterPositionDataDict { get { return m_chapterPositionDataDict; } }
		
		public ChapterPositionDataStorage(string path)
		{
			Load<ChapterPositionDataStorage>(path + m_kPlistFileName, true);
		}

		#region MAINTENANCE_MESSAGE_SYSTEM
		/// <summary>
		/// Points this storage at the earlier storage's dictionary instance instead of copying it,
		/// so both see the same entries. A later Load call replaces the field with a new
		/// dictionary, and that ends the sharing.
		/// </summary>
		private void attachBeforeDataStorage(ChapterPositionDataStorage beforeDataStorage)
		{
			m_chapterPositionDataDict = beforeDataStorage.m_chapterPositionDataDict;
		}
		#endregion MAINTENANCE_MESSAGE_SYSTEM
		public override void Load(PList plist)
		{
			m_chapterPositionDataDict = new Dictionary<int, ChapterPositionData>();
			
			foreach (var keyValue in plist)
			{
				int key = int.Parse(keyValue.Key);
				m_chapterPositionDataDict.Add(key, ChapterPositionData.LoadFromPlist((PList)keyValue.Value));
			}
		}
		
	}

	[Serializable]
	public class ChapterPositionData
	{
		public Dictionary<int, StagePositionData> stagePositionDataDic;


		public ChapterPositionData() {}

		public static ChapterPositionData LoadFromPlist(PList plist)
		{
			var instance = new ChapterPositionData();
			instance.stagePositionDataDic = new Dictionary<int, StagePositionData>();
			foreach (var keyValue in (PList)plist["stage_position"])
			{
				int key = int.Parse(keyValue.Key);
				instance.stagePositionDataDic.Add(key, StagePositionData.LoadFromPlist((PList)keyValue.Value));
			}
			return instance; 
		}
		
	}

	[Serializable]
	public class StagePositionData
	{		
		public int stage_num { get; set; }
		/// <summary>
		/// Item1 is the parsed x value and Item2 the parsed y value.
		/// </summary>
		public Tuple<float, float> position;
		public List<DotPositionData> dots;

		public StagePositionData() {}
		
		public static StagePositionData LoadFromPlist(PList plist)
		{
			var instance = new StagePositionData();
			instance.stage_num = (int)plist["stage_num"];
			// The coordinates are stored as strings and parsed with float.Parse in the invariant
			// culture, so a comma decimal separator on the device does not change the result.
			instance.position = new Tuple<float, float>(float.Parse((string)plist["x"], System.Globalization.CultureInfo.InvariantCulture), float.Parse((string)plist["y"], System.Globalization.CultureInfo.InvariantCulture));
			instance.dots = new List<DotPositionData>();
			// dots is a plain list, so the points keep the order they have in the data, and every
			// element has to cast to PList.
			foreach (var keyValue in (List<object>)plist["dots"])
			{
				instance.dots.Add(DotPositionData.LoadFromPlist((PList)keyValue));
			}
			return instance;
		}
	}
	
	[Serializable]
	public class DotPositionData
	{		
		public Tuple<float, float> position;

		public DotPositionData() { }
		
		public static DotPositionData LoadFromPlist(PList plist)
		{
			var instance = new DotPositionData();
			// Each dot needs its own x and y strings; it does not fall back to the stage position.
			instance.position = new Tuple<float, float>(float.Parse((string)plist["x"], System.Globalization.CultureInfo.InvariantCulture), float.Parse((string)plist["y"], System.Globalization.CultureInfo.InvariantCulture));
			return instance;
		}
	}
}
