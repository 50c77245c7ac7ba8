/*
 * Snapshot of an archive job, returned by both the import and the export progress calls.
 */
using System;
using System.Runtime.Serialization;

using Cloud.DRaaS.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    public class ArchiveJobProgress
    {
        [DataMember]
        public Guid JobId { get; set; }

        [DataMember]
        public OperationStatus JobStatus { get; set; }

        [DataMember]
        public ulong TotalBytes { get; set; }

        /// <summary>
        /// Unsigned and unchecked, so a caller computing a ratio such as 250 of 1000 bytes = 25%
        /// must handle a TotalBytes of 0.
        /// </summary>
        [DataMember]
        public ulong ProcessedBytes { get; set; }

        [DataMember]
        public ulong ProgressBytesPerSecond { get; set; }

        [DataMember]
        public string FailureReason { get; set; }
    }
}
