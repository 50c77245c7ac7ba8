/*
 * Pairs a unit with a quantity and converts them into a fixed TimeSpan, using constant day counts
 * for calendar units.
 */
namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    using Resources;

    [Serializable]
    public class GranularityCellDuration
    {
        /* Unit of GranularityCellDuration */
        [DataMember(Name = "unit")]
        public GranularityCellDurationUnit Unit { get; set; }

        /* Quantity of GranularityCellDuration */
        [DataMember(Name = "quantity")]
        public int Quantity { get; set; }

        /// <summary>
        /// Converts GranularityCellDuration to TimeSpan.
        /// </summary>
        /// <returns>resulting TimeSpan</returns>
        public TimeSpan ToTimeSpan()
        {
            // A negative Quantity is not rejected and gives a negative span.
            switch (Unit)
            {
                case GranularityCellDurationUnit.RecoveryPoint:
                    // RecoveryPoint has no length, so it throws rather than returning a zero span.
                    throw new NotSupportedException(CoreContractsLocalization.UnableToConvertCellDuration);
                case GranularityCellDurationUnit.Hours:
                    // Quantity 3 gives a span of 3 hours.
                    return new TimeSpan(0, Quantity, 0, 0);
                case GranularityCellDurationUnit.Days:
                    return new TimeSpan(Quantity, 0, 0, 0, 0);
                case GranularityCellDurationUnit.Weeks:
                    // Each week counts as 7 days, so Quantity 2 gives 14 days.
                    return new TimeSpan(Quantity * 7, 0, 0, 0);
                case GranularityCellDurationUnit.Months:
                    // Months count as 30 days and years as 365 days whatever the calendar says, so
                    // 1 month is 30 days even for February.
                    return new TimeSpan(Quantity * 30, 0, 0, 0);
                case GranularityCellDurationUnit.Years:
                    return new TimeSpan(Quantity * 365, 0, 0, 0);
                default:
                    // Any other unit value, including undefined enum values, yields a zero span
                    // instead of throwing.
                    return new TimeSpan(0);
            }
        }
    }
}
