/*
 * Turns one plist row into a timed event record holding an option type and value, a range of days,
 * a daily time window, and the message and icon to show.
 */
using System;
using WelriMex.Data;

namespace WelriMex.Logic
{
    [Serializable]
    public class TimeEventData
    {
        public int option_type { get; set; }
        public int option_value { get; set; }
        public DateTime start_date { get; set; }
        public DateTime end_date { get; set; }
        public TimeSpan start_time { get; set; }
        public TimeSpan end_time { get; set; }
        public string message { get; set; }
        public string icon { get; set; }

        /// <summary>
        /// Dates and daily times are kept apart: start_date/end_date bound the days,
        /// start_time/end_time are TimeSpan text such as "09:30:00".
        /// </summary>
        public static TimeEventData LoadFromPlist(PList plist)
        {
            // Every key must be present and of the cast type, or the cast throws. The dates are
            // parsed with the invariant culture, but TimeSpan.Parse gets no culture argument, so
            // the time text is read with the device's current culture.
            return new TimeEventData
            {
                option_type = (int)plist["option_type"],
                option_value = (int)plist["option_value"],
                start_date = Convert.ToDateTime((string)plist["start_date"], System.Globalization.CultureInfo.InvariantCulture),
                end_date = Convert.ToDateTime((string)plist["end_date"], System.Globalization.CultureInfo.InvariantCulture),
                start_time = TimeSpan.Parse((string)plist["start_time"]),
                end_time = TimeSpan.Parse((string)plist["end_time"]),
                message = (string)plist["message"],
                icon = (string)plist["icon"],
            };
        }

    }
}
