/*
 * Asks for chosen recovery points of one agent on one core to be exported to a cloud archive
 * location.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Storage;

using Replay.Core.Contracts.Backup;

namespace Cloud.DRaaS.Common.Contracts.Archive
{
    [DataContract]
    public class ArchiveExportRequest
    {
        [DataMember]
        public Guid AgentId { get; set; }

        [DataMember]
        public Guid CoreId { get; set; }

        /// <summary>
        /// Declared as IEnumerable, so the serializer enumerates it when the request is sent.
        /// </summary>
        [DataMember]
        public IEnumerable<RecoveryPointId> RecoveryPointIds { get; set; }

        [DataMember]
        public CloudArchiveLocation Location { get; set; }

        [DataMember]
        public SegmentRecycleAction RecycleAction { get; set; }
    }
}
