/*
 * Groups the recovery points of one agent involved in an archive import; ArchiveImportResponse
 * returns a collection of these.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Archive.InvolvedEntities
{
    [DataContract]
    public class ArchiveAgent
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public ICollection<ArchiveRecoveryPoint> RecoveryPoints { get; set; }
    }
}
