/*
 * Turns a flat plist dictionary into a map from integer keys to float values.
 */
namespace WelriMex.Logic {
	[System.Serializable]
	public class MonsterCardStatusData {

		public System.Collections.Generic.Dictionary<int, float> value;

		public static MonsterCardStatusData LoadFromPlist(WelriMex.Data.PList plist)
		{
			MonsterCardStatusData load_data = new MonsterCardStatusData();
			load_data.value = new System.Collections.Generic.Dictionary<int, float>();
			foreach(System.Collections.Generic.KeyValuePair<string, object> item in plist)
			{
				// (float) unboxes, so a value stored as a boxed int or double throws
				// InvalidCastException.
				load_data.value.Add(int.Parse(item.Key), (float)item.Value);
			}
			return load_data;
		}
	}
}
