/*
 * Data contract that summarizes one replication core by identifier and host name, together with
 * the summaries of its agents.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "replicationCoreSummaryInfo")]
    public class ReplicationCoreSummaryInfo
    {
        public ReplicationCoreSummaryInfo()
        {
            // The list is created here and has only a private setter, so callers fill it in place
            // instead of replacing it.
            Agents = new RemoteCoreAgentInfoSummaryCollection();
        }

        [DataMember(Name = "id")]
        public Guid Id
        { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName
        { get; set; }

        [DataMember(Name = "agents")]
        public RemoteCoreAgentInfoSummaryCollection Agents
        { get; private set; }

    }
}
