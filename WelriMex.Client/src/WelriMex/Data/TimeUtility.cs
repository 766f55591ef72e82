/*
 * Converts between DateTime and whole Unix seconds, and finds the latest daily, weekly or monthly
 * reset moment at or before a reference time. It also parses fixed-width digit strings into dates
 * and spans. The daily and weekly calculations shift the reference by timeOffset hours, work on
 * that shifted clock, then shift back. The weekly one starts from the daily result.
 */
using System;

namespace WelriMex.Data
{
    public static class TimeUtility
    {
        public static DateTime unixTimestampMinTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static DateTime unixTimestampMaxTime = new DateTime(2038, 1, 19, 3, 14, 0, DateTimeKind.Utc);

        public static long GetUnixTimestamp(this DateTime date)
        {
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The date's Kind is ignored, so its ticks are read as UTC. For example, 90 seconds
            // past the epoch gives 90; division truncates toward zero.
            long ticks = date.Ticks - epoch.Ticks;
            long seconds = ticks / 10000000L;
            return seconds;
        }

        public static DateTime GetTimeFromTimestamp(this long timestamp)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestamp);
        }

        public static DateTime CalculateLastWeeklyResetTime(DateTime referenceTime, int resetDay, int resetHour, int timeOffset)
        {
            DateTime lastHourReset = CalculateLastHourResetTime(referenceTime, resetHour, timeOffset);
            DateTime resetTime = lastHourReset.AddHours(timeOffset);
            // Moves to resetDay within the same Sunday-based week (0 is Sunday). With no offset,
            // resetHour 0, resetDay 1 and a Wednesday-noon reference, Wednesday 00:00 moves back
            // two days to Monday, which the loop keeps.
            resetTime = resetTime.AddDays(resetDay - (int)resetTime.DayOfWeek);

            DateTime localReference = referenceTime.AddHours(timeOffset);
            while (resetTime > localReference)
            {
                resetTime = resetTime.AddDays(-7);
            }
            return resetTime.AddHours(-timeOffset);
        }

        /// <summary>
        /// With offset 9 and resetHour 5, a reference at 01:00 becomes 10:00 on the shifted clock.
        /// That day's 05:00 is not later, so shifting back gives 20:00 of the previous day.
        /// </summary>
        public static DateTime CalculateLastHourResetTime(DateTime referenceTime, int resetHour, int timeOffset)
        {
            DateTime localTime = referenceTime.AddHours(timeOffset);
            DateTime resetTime = new DateTime(localTime.Year, localTime.Month, localTime.Day, resetHour, 0, 0, DateTimeKind.Local);
            if (resetTime > localTime)
            {
                resetTime = resetTime.AddDays(-1);
            }
            resetTime = resetTime.AddHours(-timeOffset);
            return resetTime;
        }

        public static DateTime CalculateLastMonthDayResetTime(DateTime referenceTime, int resetDay, int resetHourInDay = 0)
        {
            DateTime resetTime;
            if (resetDay > 0)
            {
                resetTime = new DateTime(referenceTime.Year, referenceTime.Month, resetDay, resetHourInDay, 0, 0, DateTimeKind.Utc);
            }
            else
            {
                // resetDay -1 means the last day and -2 the day before. In a 30-day month, -1
                // gives the 30th; 0 gives a day past the end, which DateTime rejects.
                int daysFromEnd = -resetDay - 1;
                resetTime = new DateTime(referenceTime.Year, referenceTime.Month, DateTime.DaysInMonth(referenceTime.Year, referenceTime.Month) - daysFromEnd, resetHourInDay, 0, 0, DateTimeKind.Utc);
            }
            if (resetTime > referenceTime)
            {
                if (resetDay > 0)
                {
                    // For example, resetDay 20 with a reference on the 15th steps back to the 20th
                    // of the previous month.
                    resetTime = resetTime.AddMonths(-1);
                }
                else
                {
                    DateTime previousMonth = new DateTime(referenceTime.Year, referenceTime.Month, 1).AddMonths(-1);
                    resetTime = new DateTime(previousMonth.Year, previousMonth.Month, DateTime.DaysInMonth(previousMonth.Year, previousMonth.Month) - (-resetDay - 1), resetHourInDay, 0, 0, DateTimeKind.Utc);
                }
            }
            return resetTime;
        }

        public static DateTime GetDateTimeByDCTimeString(string dateTimeString)
        {
            // Needs at least twelve digits, laid out as year(4), month, day, hour and minute.
            int year = int.Parse(dateTimeString.Substring(0, 4));
            int month = int.Parse(dateTimeString.Substring(4, 2));
            int day = int.Parse(dateTimeString.Substring(6, 2));
            int hour = int.Parse(dateTimeString.Substring(8, 2));
            int minute = int.Parse(dateTimeString.Substring(10, 2));
            return new DateTime(year, month, day, hour, minute, 0);
        }

        public static TimeSpan GetTimeSpanByDCTimeString(string dateTimeString)
        {
            // For example, "011230" gives 1 day, 12 hours and 30 minutes.
            int days = int.Parse(dateTimeString.Substring(0, 2));
            int hours = int.Parse(dateTimeString.Substring(2, 2));
            int minutes = int.Parse(dateTimeString.Substring(4, 2));
            return new TimeSpan(days, hours, minutes, 0);
        }

        public static int CalculateRefreshTimes(DateTime lastCheck, long resetTimestamp)
        {
            long elapsed = GetUnixTimestamp(DateTime.UtcNow) - GetUnixTimestamp(lastCheck);
            // Counts whole periods since lastCheck; 7200 seconds elapsed with a 3600-second period
            // gives 2. A zero period throws DivideByZeroException.
            int times = (int)(elapsed / resetTimestamp);
            return times;
        }
    }
}
