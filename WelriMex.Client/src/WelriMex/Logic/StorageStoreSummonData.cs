/*
 * Parses one store summon entry and its product rows from a plist. StoreSummonData.LoadFromPlist
 * reads the scalar fields and the two date strings. It then passes each element of the
 * "store_summon_product" array to StoreSummonProductData.LoadFromPlist and appends the results in
 * array order. Every value is read with an exact-type cast, so a value stored as another type
 * makes the cast throw rather than yielding a default.
 */
using System;
using System.Collections.Generic;
using WelriMex.Data;
using WelriMex.Logic;

namespace WelriMex.Logic
{
	[System.Serializable]
	
	public class StoreSummonData
	{
		public string name { get; set; }
		public int product_type { get; set; }
		public int button_num { get; set; }
		public int priority { get; set; }
		public string promo_img { get; set; }
		public System.DateTime start_time { get; set; }
		public System.DateTime end_time { get; set; }
		
		/// <summary>
		/// A public field rather than a property; LoadFromPlist always sets it to a new list, which
		/// stays empty when the product array has no elements.
		/// </summary>
		public List<StoreSummonProductData> productList;

		public static StoreSummonData LoadFromPlist (PList plist)
		{
			var data = new StoreSummonData();
			data.name = (string)plist ["name"];
			data.product_type = (int)plist ["product_type"];
			data.button_num = (int)plist ["button_num"];
			data.priority = (int)plist ["priority"];
			data.promo_img = (string)plist ["promo_img"];
			// Parsed with the invariant culture, so the plist date text reads the same on every
			// device.
			data.start_time = System.Convert.ToDateTime((string)plist ["start_time"], System.Globalization.CultureInfo.InvariantCulture);
			data.end_time = System.Convert.ToDateTime((string)plist ["end_time"], System.Globalization.CultureInfo.InvariantCulture);

			data.productList = new List<StoreSummonProductData>();
			// The product entry must be an array whose elements are dictionaries; the foreach
			// casts each element to PList, so any other element type throws InvalidCastException.
			var productPlist = (List<object>)plist["store_summon_product"];
			foreach (PList productItem in productPlist) 
			{
				var playerProData = StoreSummonProductData.LoadFromPlist(productItem);
				data.productList.Add(playerProData);
			}

			return data;
		}
	}

	[System.Serializable]
	
	public class StoreSummonProductData
	{
		public int button { get; set; }
		public bool free_able { get; set; }
		public int free_cooldown { get; set; }
		public int product { get; set; }
		public int count { get; set; }
		public int bonus_type { get; set; }
		public int bonus_product { get; set; }
		public int bonus_count { get; set; }
		public int cost_ID { get; set; }
		public int cost_value { get; set; }

		public static StoreSummonProductData LoadFromPlist (PList plist)
		{
			var data = new StoreSummonProductData ()
			{
				button = (int)plist ["button"],
				free_able = 1 == (int)plist ["free_able"],
				free_cooldown = (int)plist ["free_cooldown"],
				product = (int)plist ["product"],
				count = (int)plist ["count"],
				bonus_type = (int)plist ["bonus_type"],
				bonus_product = (int)plist ["bonus_product"],
				bonus_count = (int)plist ["bonus_count"],
				cost_ID = (int)plist ["cost_ID"],
				cost_value = (int)plist ["cost_value"],
			};

			return data;
		}
	}
}
