/*
 * Builds the "Time frame: " line of report descriptions. A bound equal to DateTime.MinValue or
 * DateTime.MaxValue counts as open, and the wording changes between a two-sided range, a one-sided
 * range and "not specified".
 */
using System;
using System.Globalization;
using System.Text;

namespace Replay.Core.Contracts.Reporting.Extensions
{
    public static class DateFormattingExtensions
    {
        private const string TimeFramePrefix = "Time frame: ";
        private const string FromDateRangePattern = "from {0}";
        private const string TillDateRangePattern = "till {0}";
        private const string TwoSideRangePattern = "[{0} - {1}]";
        private const string NotSpecified = "not specified";

        public static StringBuilder AppendTimeframe(this StringBuilder builder, DateTime startTime, DateTime endTime)
        {
            return builder.Append(TimeFramePrefix).AppendRangeDescription(startTime, endTime).AppendLine();
        }

        private static StringBuilder AppendRangeDescription(this StringBuilder builder, DateTime startTime, DateTime endTime)
        {
            // Example: if the start is set and the end is DateTime.MaxValue, the second branch
            // writes "from " and the start time. If both bounds are extremes, no branch matches
            // and "not specified" is written.
            if (startTime.IsSpecified() && endTime.IsSpecified())
                return builder.AppendFormat(CultureInfo.InvariantCulture, TwoSideRangePattern, startTime.ToFormattedString(), endTime.ToFormattedString());
            if (startTime.IsSpecified())
                return builder.AppendFormat(CultureInfo.InvariantCulture, FromDateRangePattern, startTime.ToFormattedString());
            if (endTime.IsSpecified())
                return builder.AppendFormat(CultureInfo.InvariantCulture, TillDateRangePattern, endTime.ToFormattedString());
            return builder.Append(NotSpecified);
        }

        private static bool IsSpecified(this DateTime dateTime)
        {
            return dateTime != DateTime.MinValue && dateTime != DateTime.MaxValue;
        }

        private static string ToFormattedString(this DateTime dateTime)
        {
                // The "u" format prints the sortable form with a trailing Z but does not convert
                // the value to UTC first.
                return dateTime.ToString("u", CultureInfo.InvariantCulture);
        }
    }
}
