/*
 * Describes when replication may run: separate enable flags and durations for weekdays, weekends
 * and every day, plus the day masks for the weekend and the weekdays. The constructor sets the
 * weekend days first and derives the weekday mask from them. Equality compares all eight
 * properties and hashing XORs the same eight. Two equal schedules therefore hash alike only as
 * long as ReplicationDuration hashes consistently with its == operator.
 */
using Replay.Core.Contracts.Resources;
using Replay.Core.Contracts.Transfer;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [Serializable]
    [DataContract(Name = "replicationSchedule", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ReplicationSchedule
    {
        #region Attributes

        [Display(Name = "WeekdaysEnabled", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "weekdaysEnabled")]
        public bool WeekdaysEnabled { get; set; }

        [Display(Name = "WeekdaysDuration", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "weekdaysDuration")]
        public ReplicationDuration WeekdaysDuration { get; set; }

        [Display(Name = "WeekendsEnabled", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "weekendsEnabled")]
        public bool WeekendsEnabled { get; set; }

        [Display(Name = "WeekendsDuration", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "weekendsDuration")]
        public ReplicationDuration WeekendsDuration { get; set; }

        [Display(Name = "EverydayEnabled", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "everydayEnabled")]
        public bool EverydayEnabled { get; set; }

        [Display(Name = "EverydayDuration", ResourceType = typeof(CoreContractsLocalization))]
        [DataMember(Name = "everydayDuration")]
        public ReplicationDuration EverydayDuration { get; set; }

        /// <summary>
        /// Weekdays is not recomputed when WeekendDays changes. After construction the two masks
        /// are set independently, so code that moves the weekend must set both.
        /// </summary>
        [DataMember(Name = "weekendDays")]
        public SnapshotDays WeekendDays { get; set; }

        [DataMember(Name = "weekDays")]
        public SnapshotDays Weekdays { get; set; }
        #endregion

        #region Constructors

        public ReplicationSchedule()
        {
            // All three windows start disabled, each with its own new duration object, so the
            // windows never share one instance.
            WeekdaysEnabled = false;
            WeekdaysDuration = new ReplicationDuration();
            WeekendsEnabled = false;
            WeekendsDuration = new ReplicationDuration();
            EverydayEnabled = false;
            EverydayDuration = new ReplicationDuration();

            WeekendDays = SnapshotDays.Sunday | SnapshotDays.Saturday;
            // SnapshotDays is treated as a seven-bit day mask whose full week is AllDays, so
            // subtracting the weekend bits leaves the remaining five days; this holds only while
            // WeekendDays is a subset of those seven bits.
            Weekdays = (SnapshotDays)((int)SnapshotDays.AllDays - (int)WeekendDays);
        }

        #endregion

        #region operators & overrides

        public static bool operator ==(ReplicationSchedule left, ReplicationSchedule right)
        {
            // The same reference, or both null, counts as equal. After that, one null side means
            // unequal, which guards the member reads below. ReferenceEquals is used because ==
            // here would call this same operator again.
            if (ReferenceEquals(left, right)) { return true; }
            if (ReferenceEquals(left, null) || ReferenceEquals(right, null)) { return false; }
            // The durations are compared through ReplicationDuration's own == operator, so whether
            // this is a value or a reference comparison depends on that type.
            return left.Weekdays == right.Weekdays &&
                   left.WeekdaysDuration == right.WeekdaysDuration &&
                   left.WeekendDays == right.WeekendDays &&
                   left.WeekdaysEnabled == right.WeekdaysEnabled &&
                   left.WeekendsEnabled == right.WeekendsEnabled &&
                   left.WeekendsDuration == right.WeekendsDuration &&
                   left.EverydayEnabled == right.EverydayEnabled &&
                   left.EverydayDuration == right.EverydayDuration;
        }

        public static bool operator !=(ReplicationSchedule left, ReplicationSchedule right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            // A non-schedule obj becomes null through as. other != null then goes through the
            // overloaded operators, which return false for null before any member is read.
            var other = obj as ReplicationSchedule;
            return other != null && this == other;
        }

        public override int GetHashCode()
        {
            // Calls GetHashCode on each duration, so all three must be non-null when hashing; the
            // constructor sets them. The masks and flags are folded in by XOR.
            return Weekdays.GetHashCode() ^
                   WeekdaysDuration.GetHashCode() ^
                   WeekendDays.GetHashCode() ^
                   WeekdaysEnabled.GetHashCode() ^
                   WeekendsEnabled.GetHashCode() ^
                   WeekendsDuration.GetHashCode() ^
                   EverydayEnabled.GetHashCode() ^
                   EverydayDuration.GetHashCode();
        }

        #endregion
    }
}
