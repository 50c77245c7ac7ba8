/*
 * Child background job request to remount an Oracle database for one agent, carrying the agent id
 * and the instance credentials for that database.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Oracle;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.Remount
{
    [DataContract(Name = "oracleRemountDatabaseJobRequest", Namespace = CoreContractsGlobalConstants.ManagementApi2010Namespace)]
    public class OracleRemountDatabaseJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "instanceCredentials")]
        public OracleInstanceMetadataCredentials InstanceCredentials { get; set; }
    }
}
