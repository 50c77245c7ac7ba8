/*
 * Carries the pairing check for a cluster together with one check result per node, plus a version.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
    [DataContract(Name = "clusterPairingCheckResult", Namespace = ManagementApi.Namespace)]
    public class ClusterPairingCheckResult
    {
        public ClusterPairingCheckResult()
        {
            // A new instance starts with an empty, non-null node list; the data contract
            // serializer does not run constructors, so a deserialized instance holds whatever the
            // data contains.
            NodePairingChecks = new AgentPairingCheckResultCollection();
        }

        [DataMember(Name = "version")]
        public Version Version { get; set; }

        [DataMember(Name = "metadata")]
        public AgentPairingCheckResult PairingCheck { get; set; }

        [DataMember(Name = "nodePairingCheckResults")]
        public AgentPairingCheckResultCollection NodePairingChecks { get; set; }
    }
}
