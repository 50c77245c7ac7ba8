/*
 * ChangeTimeOfDay adds the tick difference, so moving 14:30 to 09:00 goes back 5.5 hours and keeps
 * Kind. A span longer than one day lands on a later date.
 */
using System;

namespace Replay.Common.Implementation.Utilities.TimeManagement
{
    public static class DateTimeExtensions
    {
        public static DateTime ChangeTimeOfDay(this DateTime source, TimeSpan timeOfDay)
        {
            return source.AddTicks(timeOfDay.Ticks - source.TimeOfDay.Ticks);
        }

        public static DateTime ChangeTimeOfDay(this DateTime source, int hours, int minutes, int seconds)
        {
            return ChangeTimeOfDay(source, new TimeSpan(hours, minutes, seconds));
        }

        public static DateTime ChangeDayOfMonth(this DateTime source, int dayOfMonth)
        {
            // An invalid day, such as 31 in April, throws ArgumentOutOfRangeException, and ticks
            // below one millisecond are dropped.
            return new DateTime(
                source.Year,
                source.Month,
                dayOfMonth,
                source.Hour,
                source.Minute,
                source.Second,
                source.Millisecond,
                source.Kind);
        }

        public static int NumberOfDaysTo(this DayOfWeek left, DayOfWeek right)
        {
            // Counts days forward: Friday to Monday gives 3, Monday to Friday gives 4, and equal
            // days give 7, not 0.
            return left >= right
                ? (7 - (left - right)) // from left to saturday and from sunday to right
                : (right - left); // just subtract left index from right one
        }
    }
}
