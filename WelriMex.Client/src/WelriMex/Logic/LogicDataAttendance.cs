/*
 * Loads attendance event definitions from the "attendance" plist under a given path into a
 * dictionary keyed by each top-level key's integer value. Each event is read field by field with
 * direct casts. Its attendance_reward array becomes per-day reward records, built through
 * DataUtility and keyed by their date value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using WelriMex.Data;

namespace WelriMex.Logic
{
	////////////////////////////////////////////////////////
	//   데이터스토리지: 출석 이벤트 데이터
	////////////////////////////////////////////////////////

	[Serializable]
	public class AttendanceDataStorage : LogicDataStorageBase
	{
		private const string m_kPlistFileName = "attendance";

		private Dictionary<int, AttendanceData> m_attendanceDataDict;

		public AttendanceDataStorage (string path)
		{
			// The file name is appended without a separator, so the path must end with one;
			// "data/" gives "data/attendance".
			this.Load<AttendanceDataStorage> (path + m_kPlistFileName, true);
		}

		public Dictionary<int, AttendanceData> AttendanceDataDict {
			get {
				return m_attendanceDataDict;
			}
		}

		public override void Load (PList plist)
		{
			m_attendanceDataDict = new Dictionary<int, AttendanceData> ();

			foreach (KeyValuePair<string, object> pair in plist) {
				// Keys must be numeric strings, or int.Parse throws FormatException.
				int key = int.Parse (pair.Key);

				m_attendanceDataDict.Add (key, AttendanceData.LoadFromPlist ((PList)pair.Value));
			}
		}
	}

	[Serializable]
	public class AttendanceData
	{
		public Dictionary<int, AttendanceDayData> dayData;

		public string name;
		public string desc;

		public int type;

		public DateTime start_time;
		public DateTime end_time;

		public bool vip_affected;
		public string promo_img;
		public int mail;

		public static AttendanceData LoadFromPlist (PList plist)
		{
			AttendanceData data = new AttendanceData ();
			data.name = (string)plist ["name"];
			data.desc = (string)plist ["desc"];

			data.type = (int)plist ["type"];

			// Only the value 1 counts as true; any other integer is false.
			data.vip_affected = 1 == (int)plist ["vip_affected"];

			// The dates are parsed with the invariant culture, so the result does not depend on the
			// device locale.
			data.start_time = Convert.ToDateTime ((string)plist ["start_time"], CultureInfo.InvariantCulture);
			data.end_time = Convert.ToDateTime ((string)plist ["end_time"], CultureInfo.InvariantCulture);

			data.promo_img = (string)plist ["promo_img"];
			data.mail = (int)plist ["mail"];

			data.dayData = new Dictionary<int, AttendanceDayData> ();
			// Each array element must be a dict whose keys match AttendanceDayData property names.
			// Two entries with the same date make Dictionary.Add throw ArgumentException.
			foreach (object dayPlist in (List<object>)plist["attendance_reward"])
			{
				AttendanceDayData dayData = DataUtility<AttendanceDayData>.LoadFromPlist((PList)dayPlist);
				data.dayData.Add(dayData.date, dayData);
			}
			return data;
		}
	}

	[Serializable]
	public class AttendanceDayData
	{
		public int date {
			get;
			set;
		}

		public int reward_type {
			get;
			set;
		}

		public int reward_ID {
			get;
			set;
		}

		public int reward_value {
			get;
			set;
		}

		public string icon {
			get;
			set;
		}

		public string banner {
			get;
			set;
		}

		public string hud_icon {
			get;
			set;
		}
	}
}
