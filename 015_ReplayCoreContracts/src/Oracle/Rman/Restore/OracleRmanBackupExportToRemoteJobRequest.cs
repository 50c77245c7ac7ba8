/*
 * Child background job request to export RMAN backups of one Oracle instance on an agent to remote
 * machines. The per-target settings travel in a collection serialized as
 * exportToRemoteMachineParameters.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Rman.Restore
{
    [DataContract(Name = "oracleRmanBackupExportToRemoteJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class OracleRmanBackupExportToRemoteJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
        
        [DataMember(Name = "instanceSid")]
        public string InstanceSid { get; set; }

        [DataMember(Name = "exportToRemoteMachineParameters")]
        public Common.Contracts.Oracle.Rman.ExportToRemoteMachineParametersCollection ExportToRemoteMachineParametersCollection { get; set; }
    }
}
