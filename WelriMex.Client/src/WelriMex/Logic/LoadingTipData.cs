/*
 * Holds one row of the loadingtip plist, filled by LoadingTipDataStorage.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class LoadingTipData {

		public int type {get; set;}
		public string description {get; set;}
		public string resource {get; set;}
		public int prob {get; set;}
		public int userlevel {get; set;}
	}
}
