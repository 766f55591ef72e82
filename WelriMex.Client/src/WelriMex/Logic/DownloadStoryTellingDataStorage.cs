/*
 * Loads story-telling sequences from "download_storytelling", keyed by integer id. Each sequence
 * carries a priority, a skip flag, a sound name and a list of pages. Each page
 * (DownloadStoryTellingDetailData) holds a page type, an effect duration, an image and a dialog.
 * Parsing runs top-down: the storage's Load, then the sequence loader, then one page loader per
 * nested entry.
 */
using System;
using System.Collections.Generic;

namespace WelriMex.Logic
{
	[Serializable]
	public class DownloadStoryTellingDataStorage : LogicDataStorageBase
	{
		//--------------------------------------

		const string m_kPlistFileName = "download_storytelling";

		//--------------------------------------

		Dictionary<int, DownloadStoryTellingData> m_downloadStoryTellingData;

		//--------------------------------------

		public DownloadStoryTellingDataStorage( string path ) {
			// Unlike the other storages in these files, this one passes false as the second
			// argument to the base Load.
			Load<DownloadStoryTellingDataStorage>( path + m_kPlistFileName, false );
		}
		public Dictionary<int, DownloadStoryTellingData> DownloadStoryTellingDataDict {
			get {
				return m_downloadStoryTellingData;
			}
		}
		//----------------------------

		public override void Load( Data.PList plist ) {
			m_downloadStoryTellingData = new Dictionary<int, DownloadStoryTellingData>();
			foreach( var kvp in plist ) {
				int id = int.Parse( kvp.Key );
				m_downloadStoryTellingData.Add( id, DownloadStoryTellingData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
		}
	}

	[Serializable]
	public class DownloadStoryTellingData
	{
		public int priority;
		public bool skip_able;
		public string sound;
		public List <DownloadStoryTellingDetailData> detailDataList;
		
		public DownloadStoryTellingData() {
		}
		
		public static DownloadStoryTellingData LoadFromPlist( Data.PList plist ) {
			DownloadStoryTellingData data = new DownloadStoryTellingData();
			data.priority = ( int )plist[ "priority" ];
			// The flag comes from the "repeat_able" field and is true only when that value equals
			// 2. The values 0, 1 or 3 all give false.
			data.skip_able = ( int )plist[ "repeat_able" ] == 2;
			data.sound = ( string )plist[ "sound" ];
			data.detailDataList = new List <DownloadStoryTellingDetailData>();
			var obj = plist[ "download_storytelling_detail" ];
			
			// The nested entry's keys are discarded. Pages go into the list in whatever order the
			// PList enumerates them.
			foreach( var kvp in ( Data.PList )obj ) {
				data.detailDataList.Add( DownloadStoryTellingDetailData.LoadFromPlist( ( Data.PList )kvp.Value ) );
			}
			return data;
		}
	}

	[Serializable]
	public class DownloadStoryTellingDetailData
	{
		public int page_type;
		public int effect_duration;
		public string image;
		public string dialog;

		public DownloadStoryTellingDetailData() {
		}

		public static DownloadStoryTellingDetailData LoadFromPlist( Data.PList plist ) {
			DownloadStoryTellingDetailData data = new DownloadStoryTellingDetailData();
			data.page_type = ( int )plist[ "page_type" ];
			data.effect_duration = ( int )plist[ "effect_duration" ];
			// Strings are cast directly, so a non-string value throws InvalidCastException.
			data.image = ( string )plist[ "image" ];
			data.dialog = ( string )plist[ "dialog" ];
			return data;
		}
	}
}
