/*
 * Result of starting an archive import: the job id used for progress and cancel, and the agents,
 * recovery points and volume images involved.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cloud.DRaaS.Common.Contracts.Archive.InvolvedEntities;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    public class ArchiveImportResponse
    {
        [DataMember]
        public ICollection<ArchiveAgent> InvolvedAgents { get; set; }

        [DataMember]
        public Guid JobId { get; set; }
    }
}
