/*
 * Holds one row of the item plist, such as its name, resource, price and stack values, filled by
 * ItemDataStorage.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class ItemData {

		public string name {get; set;}
		public int use {get; set;}
		public string resource {get; set;}
		public string desc {get; set;}
		public int price {get; set;}
		public int stack {get; set;}
		public int show_inven {get; set;}
		public int effect_ID {get; set;}
		public int from {get; set;}
	}
}
