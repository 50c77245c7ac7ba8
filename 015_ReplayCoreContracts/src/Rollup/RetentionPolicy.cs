namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// How long recovery points are kept: all of them first, then one per hour, day, week, month
    /// and year, each level for its own duration.
    /// </summary>
    [Serializable]
    [DataContract(Name = "retentionPolicy", Namespace = ServiceContractConstants.Core.ManagementNamespace)]
    public class RetentionPolicy : IEquatable<RetentionPolicy>
    {
        /// <summary>
        /// The default policy: all points for 3 days, hourly for 2 days, daily for 4 days, weekly
        /// for 3 weeks and monthly for 2 months; the yearly level is off.
        /// </summary>
        public RetentionPolicy()
            : this(
                new RetentionDuration { Quantity = 3, Unit = RetentionUnit.Days, Enabled = true },
                new RetentionDuration { Quantity = 2, Unit = RetentionUnit.Days, Enabled = true },
                new RetentionDuration { Quantity = 4, Unit = RetentionUnit.Days, Enabled = true },
                new RetentionDuration { Quantity = 3, Unit = RetentionUnit.Weeks, Enabled = true },
                new RetentionDuration { Quantity = 2, Unit = RetentionUnit.Months, Enabled = true },
                new RetentionDuration { Quantity = 1, Unit = RetentionUnit.Years, Enabled = false })
        {
        }

        public RetentionPolicy(
            RetentionDuration keepAllFor,
            RetentionDuration keepHourlyFor,
            RetentionDuration keepDailyFor,
            RetentionDuration keepWeeklyFor,
            RetentionDuration keepMonthlyFor,
            RetentionDuration keepYearlyFor)
        {
            KeepAllFor = keepAllFor;
            KeepHourlyFor = keepHourlyFor;
            KeepDailyFor = keepDailyFor;
            KeepWeeklyFor = keepWeeklyFor;
            KeepMonthlyFor = keepMonthlyFor;
            KeepYearlyFor = keepYearlyFor;
        }

        [DataMember(Name = "keepAllFor", Order = 1)]
        public RetentionDuration KeepAllFor { get; set; }

        [DataMember(Name = "keepHourlyFor", Order = 2)]
        public RetentionDuration KeepHourlyFor { get; set; }

        [DataMember(Name = "keepDailyFor", Order = 3)]
        public RetentionDuration KeepDailyFor { get; set; }

        [DataMember(Name = "keepWeeklyFor", Order = 4)]
        public RetentionDuration KeepWeeklyFor { get; set; }

        [DataMember(Name = "keepMonthlyFor", Order = 5)]
        public RetentionDuration KeepMonthlyFor { get; set; }

        [DataMember(Name = "keepYearlyFor", Order = 6)]
        public RetentionDuration KeepYearlyFor { get; set; }

        public bool Equals(RetentionPolicy other)
        {
            return other != null &&
                   Equals(KeepAllFor, other.KeepAllFor) &&
                   Equals(KeepHourlyFor, other.KeepHourlyFor) &&
                   Equals(KeepDailyFor, other.KeepDailyFor) &&
                   Equals(KeepWeeklyFor, other.KeepWeeklyFor) &&
                   Equals(KeepMonthlyFor, other.KeepMonthlyFor) &&
                   Equals(KeepYearlyFor, other.KeepYearlyFor);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RetentionPolicy);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                var hash = 0;
                foreach (var duration in new[] { KeepAllFor, KeepHourlyFor, KeepDailyFor, KeepWeeklyFor, KeepMonthlyFor, KeepYearlyFor })
                {
                    hash = (hash * 397) ^ (duration != null ? duration.GetHashCode() : 0);
                }

                return hash;
            }
        }
    }
}
