/*
 * Request contract for a cloud export job, joining an agent, a recovery point, the export
 * configuration and a keep-updated flag.
 */
using System;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Storage;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// No names are given, so the property names are the wire names.
    /// </summary>
    [DataContract]
    public class CloudExportJobRequest
    {
        [DataMember]
        public Guid AgentId { get; set; }

        [DataMember]
        public RecoveryPointId RecoveryPointId { get; set; }

        [DataMember]
        public AgentExportConfiguration Configuration { get; set; }

        [DataMember]
        public bool KeepUpdated { get; set; }
    }
}
