/*
 * Holds a weekly transfer schedule as one agenda per weekday, each with its own list of schedule
 * items. A static map from DayOfWeek to property getters drives the indexer and AgendasForDays, so
 * lookup by day uses the same properties that are serialized. GetInterval uses the indexer to pick
 * the winning interval for a moment in time. Equality and hashing combine the seven day agendas.
 */
namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    [DataContract(Name = "transferScheduleConfiguration", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class TransferScheduleConfiguration
    {
        public static readonly TimeSpan StartOfDay = TimeSpan.Zero;
        /// <summary>
        /// With 23:59 as the end of day, a time such as 23:59:30 lies outside an interval whose
        /// EndTime is EndOfDay.
        /// </summary>
        public static readonly TimeSpan EndOfDay = new TimeSpan(23, 59, 0);

        /// <summary>
        /// The map holds getters rather than agendas, so each lookup reads the current property
        /// value even after a day's agenda is replaced. It covers all seven DayOfWeek values.
        /// </summary>
        private static readonly Dictionary<DayOfWeek, Func<TransferScheduleConfiguration, TransfersAgenda>>
            _dayOfWeekToAgendaMapping =
                new Dictionary
                    <DayOfWeek, Func<TransferScheduleConfiguration, TransfersAgenda>>()
                {
                    { DayOfWeek.Monday, configuration => configuration.Monday },
                    { DayOfWeek.Tuesday, configuration => configuration.Tuesday },
                    { DayOfWeek.Wednesday, configuration => configuration.Wednesday },
                    { DayOfWeek.Thursday, configuration => configuration.Thursday },
                    { DayOfWeek.Friday, configuration => configuration.Friday },
                    { DayOfWeek.Saturday, configuration => configuration.Saturday },
                    { DayOfWeek.Sunday, configuration => configuration.Sunday }
                };

        /// <summary>
        /// Every day starts with an empty agenda, which HasScheduledItems and GetInterval rely on
        /// when built in code. Deserialized instances take their agendas from the payload.
        /// </summary>
        public TransferScheduleConfiguration()
        {
            this.Monday = new TransfersAgenda();
            this.Tuesday = new TransfersAgenda();
            this.Wednesday = new TransfersAgenda();
            this.Thursday = new TransfersAgenda();
            this.Friday = new TransfersAgenda();
            this.Saturday = new TransfersAgenda();
            this.Sunday = new TransfersAgenda();
        }

        [DataMember(Name = "monday")]
        public TransfersAgenda Monday { get; set; }

        [DataMember(Name = "tuesday")]
        public TransfersAgenda Tuesday { get; set; }

        [DataMember(Name = "wednesday")]
        public TransfersAgenda Wednesday { get; set; }

        [DataMember(Name = "thursday")]
        public TransfersAgenda Thursday { get; set; }

        [DataMember(Name = "friday")]
        public TransfersAgenda Friday { get; set; }

        [DataMember(Name = "saturday")]
        public TransfersAgenda Saturday { get; set; }

        [DataMember(Name = "sunday")]
        public TransfersAgenda Sunday { get; set; }

        public IDictionary<DayOfWeek, TransfersAgenda> AgendasForDays
        {
            // Builds a new dictionary on every call, so changes to it do not affect the
            // configuration. The agenda objects inside it are the same instances the properties
            // return.
            get { return _dayOfWeekToAgendaMapping.ToDictionary(x => x.Key, x => x.Value(this)); }
        }

        public bool HasScheduledItems
        {
            get
            {
                // Reads each day's item collection directly, so it assumes every agenda and its
                // collection are non-null.
                return this.Sunday.TransferScheduleItems.Any()
                        || this.Monday.TransferScheduleItems.Any()
                        || this.Tuesday.TransferScheduleItems.Any()
                        || this.Wednesday.TransferScheduleItems.Any()
                        || this.Thursday.TransferScheduleItems.Any()
                        || this.Friday.TransferScheduleItems.Any()
                        || this.Saturday.TransferScheduleItems.Any();
            }
        }

        public TransfersAgenda this[DayOfWeek dayOfWeek]
        {
            // Any defined DayOfWeek hits the map. An undefined value cast to DayOfWeek throws
            // KeyNotFoundException.
            get { return _dayOfWeekToAgendaMapping[dayOfWeek](this); }
        }

        /// <summary>
        /// Chooses the day from time.DayOfWeek and considers only interval items whose inclusive
        /// window holds time.TimeOfDay. The highest priority wins, then the shortest Step, and null
        /// is returned when nothing matches. Example for Wednesday 13:00, with A at 08:00-18:00,
        /// step 1h, priority 1, and B at 12:00-14:00, step 15m, priority 2: both match and B is
        /// returned. At 18:00 only A matches, and at 19:00 the result is null. No time zone
        /// conversion is done on time.
        /// </summary>
        public IntervalTransferScheduleItem GetInterval(DateTime time)
        {
            return
                this[time.DayOfWeek].TransferScheduleItems
                    .OfType<IntervalTransferScheduleItem>()
                    .Where(
                        x => (x.StartTime <= time.TimeOfDay) && (time.TimeOfDay <= x.EndTime))
                    .OrderByDescending(x => x.Priority)
                    .ThenBy(x => x.Step)
                    .FirstOrDefault();
        }

        public override bool Equals(object obj)
        {
            var configuration = obj as TransferScheduleConfiguration;

            // Each day is compared through TransfersAgenda.Equals, so equality depends on how
            // agendas compare their item collections.
            return configuration != null && this.Sunday.Equals(configuration.Sunday) &&
                   this.Monday.Equals(configuration.Monday) &&
                   this.Tuesday.Equals(configuration.Tuesday) &&
                   this.Wednesday.Equals(configuration.Wednesday) &&
                   this.Thursday.Equals(configuration.Thursday) &&
                   this.Friday.Equals(configuration.Friday) &&
                   this.Saturday.Equals(configuration.Saturday);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Combines the seven day hashes with the multiply-by-397-and-xor pattern. The
                // unchecked block lets the products wrap, and a null day contributes 0.
                var hashCode = this.Monday != null ? this.Monday.GetHashCode() : 0;
                hashCode = (hashCode * 397) ^ (this.Tuesday != null ? this.Tuesday.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Wednesday != null ? this.Wednesday.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Thursday != null ? this.Thursday.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Friday != null ? this.Friday.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Saturday != null ? this.Saturday.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (this.Sunday != null ? this.Sunday.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
