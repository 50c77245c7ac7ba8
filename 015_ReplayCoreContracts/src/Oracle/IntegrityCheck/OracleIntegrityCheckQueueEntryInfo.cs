/*
 * Status record for one entry in the integrity check queue: the entry id, its state, the last
 * exception recorded and the job id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;

namespace Replay.Core.Contracts.Oracle.IntegrityCheck
{
    public class OracleIntegrityCheckQueueEntryInfo
    {
        /// <summary>
        /// The property is Id, but its data member name is entryId.
        /// </summary>
        [DataMember(Name = "entryId")]
        public Guid Id { get; set; }

        [DataMember(Name = "status")]
        public OracleIntegrityCheckQueueEntryStatus Status { get; set; }

        [DataMember(Name = "lastError")]
        public Exception LastError { get; set; }

        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }
}
