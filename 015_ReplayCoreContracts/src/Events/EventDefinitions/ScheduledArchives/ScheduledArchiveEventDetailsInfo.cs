/*
 * Carries a job name and the ids of the scheduled archives it affects, built either from a ready
 * GuidCollection or from loose Guid arguments.
 */
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Core.Contracts.Events.EventDefinitions.ScheduledArchives
{
    using System;
    using System.Runtime.Serialization;

    [DataContract(Name = "scheduledArchiveAddedEventDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class ScheduledArchiveEventDetailsInfo : EventDetailsInfo
    {
        public ScheduledArchiveEventDetailsInfo(GuidCollection scheduledArchiveIds, string jobName)
        {
            JobName = jobName;
            ScheduledArchiveIds = scheduledArchiveIds;
        }

        /// <summary>
        /// params lets callers list ids directly: (name, a, b) gives a two-id collection and
        /// SchedulesCount 2, while passing no ids gives an empty collection and 0.
        /// </summary>
        public ScheduledArchiveEventDetailsInfo(string jobName, params Guid[] scheduledArchiveIds)
        {
            JobName = jobName;
            ScheduledArchiveIds = new GuidCollection(scheduledArchiveIds);
        }

        [DataMember(Name = "jobName")]
        public string JobName { get; set; }

        [DataMember(Name = "scheduledArchiveIds")]
        public GuidCollection ScheduledArchiveIds { get; set; }

        /// <summary>
        /// Not a data member, so it is not serialized and is recomputed on each read; it needs
        /// ScheduledArchiveIds to be non-null.
        /// </summary>
        public int SchedulesCount
        {
            get { return ScheduledArchiveIds.Count; }
        }
    }
}
