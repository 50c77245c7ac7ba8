/*
 * Child job request that aims archive log mode at one database. It names the agent by id and gives
 * the Oracle instance credentials to use.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Oracle;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.Oracle.EnableArchiveLogMode
{
    [DataContract(Name = "enableArchiveLogModeOnDatabaseJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class EnableArchiveLogModeOnDatabaseJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "instanceCredentials")]
        public OracleInstanceMetadataCredentials InstanceCredentials { get; set; }
    }
}
