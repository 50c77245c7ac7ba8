/*
 * Status record for one mountability-check queue entry, with the same fields and member names as
 * the checksum-check entry, plus a list type for it.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    public class MountabilityCheckQueueEntryInfo
    {
        [DataMember(Name = "entryId")]
        public Guid Id { get; set; }

        [DataMember(Name = "status")]
        public MountabilityCheckQueueEntryStatus Status { get; set; }

        [DataMember(Name = "lastError")]
        public Exception LastError { get; set; }

        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }

    /// <summary>
    /// Uses the same "entries"/"entry" element names and namespace as
    /// ChecksumCheckQueueEntryInfoCollection.
    /// </summary>
    [CollectionDataContract(
        Name = "entries",
        ItemName = "entry",
        Namespace = O3Namespace.Management.Api._2010._05)]
    public class MountabilityCheckQueueEntryInfoCollection : Collection<MountabilityCheckQueueEntryInfo>
    {
    }
}
