namespace Replay.Core.Contracts.Transfer.TransferSchedule
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "intervalTransferScheduleItem", Namespace = "http://ralridor.com/management/api/2010/05")]
    [Serializable]
    public class IntervalTransferScheduleItem : TransferScheduleItem
    {
        /// <summary>
        /// A parameterless constructor is needed by the serializer.
        /// </summary>
        public IntervalTransferScheduleItem()
        {           
        }

        /// <summary>
        /// This copies all four values, so the copy is Equals to the source. A null source throws.
        /// </summary>
        public IntervalTransferScheduleItem(IntervalTransferScheduleItem interval)
        {
            this.StartTime = interval.StartTime;
            this.EndTime = interval.EndTime;
            this.Step = interval.Step;
            this.Priority = interval.Priority;
        }

        [DataMember(Name = "startTime")]
        public TimeSpan StartTime { get; set; }

        [DataMember(Name = "endTime")]
        public TimeSpan EndTime { get; set; }

        /// <summary>
        /// The Step defines the interval time between every two jobs, number of steps
        /// is equal to ((Endtime - StartTime) / Step )
        /// </summary>
        [DataMember(Name = "step")]
        public TimeSpan Step { get; set; }

        /// <summary>
        /// Priority defines the possibility of overlaps, so only item with the highest priority
        /// will be taken in account when two interval overlap
        /// </summary>
        [DataMember(Name = "priority")]
        public int Priority { get; set; }

        /// <summary>
        /// Equality compares values over all four members, so two separately built identical
        /// intervals are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var interval = obj as IntervalTransferScheduleItem;

            return interval != null && this.StartTime.Equals(interval.StartTime)
                       && this.EndTime.Equals(interval.EndTime)
                       && this.Step.Equals(interval.Step)
                       && this.Priority == interval.Priority;
        }

        public override int GetHashCode()
        {
            // 397 is a mixing prime. The unchecked context lets the multiplications wrap on
            // overflow instead of throwing.
            return unchecked(((this.StartTime.GetHashCode() * 397) ^ this.EndTime.GetHashCode()) * 397 ^ this.Step.GetHashCode()) * 397 ^ this.Priority;
        }
    }
}
