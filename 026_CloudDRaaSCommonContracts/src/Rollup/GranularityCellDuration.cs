/*
 * A unit plus a count that converts to a fixed-length TimeSpan, using day-count approximations for
 * the longer units.
 */
namespace Cloud.DRaaS.Common.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.Rollup;

    [DataContract(Name = "GranularityCellDuration", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class GranularityCellDuration
    {
        [DataMember(EmitDefaultValue = false)]
        public GranularityCellDurationUnit Unit { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int Quantity { get; set; }

        /// <summary>
        /// Each unit turns Quantity into an hour or day count; Quantity is not checked, so a
        /// negative value gives a negative span.
        /// </summary>
        public TimeSpan ToTimeSpan()
        {
            switch (this.Unit)
            {
                case GranularityCellDurationUnit.RecoveryPoint:
                    // RecoveryPoint throws. An enum value outside the listed members falls to default
                    // and gives a zero span.
                    throw new NotSupportedException("Unable to convert cell duration");
                case GranularityCellDurationUnit.Hours:
                    // Hours past 23 roll into days: Quantity 30 gives 1 day 6 hours.
                    return new TimeSpan(0, this.Quantity, 0, 0);
                case GranularityCellDurationUnit.Days:
                    return new TimeSpan(this.Quantity, 0, 0, 0);
                case GranularityCellDurationUnit.Weeks:
                    return new TimeSpan(this.Quantity * 7, 0, 0, 0);
                case GranularityCellDurationUnit.Months:
                    // A month counts as 30 days, so Quantity 3 gives 90 days whatever the calendar
                    // months.
                    return new TimeSpan(this.Quantity * 30, 0, 0, 0);
                case GranularityCellDurationUnit.Years:
                    // A year counts as 365 days with no leap day: Quantity 4 gives 1460 days.
                    return new TimeSpan(this.Quantity * 365, 0, 0, 0);
                default:
                    return new TimeSpan(0);
            }
        }
    }
}
