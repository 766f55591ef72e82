/*
 * Holds one row of the iap plist: google and apple strings, five price strings, and integer type,
 * type_ID and mail fields, filled by IAPDataStorage.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class IAPData {

		public int type {get; set;}
		public int type_ID {get; set;}
		public string google {get; set;}
		public string apple {get; set;}
		public string price_kr {get; set;}
		public string price_en {get; set;}
		public string price_jp {get; set;}
		public string price_cn {get; set;}
		public string price_tw {get; set;}
		public int mail {get; set;}
	}
}
