using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Force transfer request job created by the client
    /// </summary>
    [DataContract(Name = "forceTransfer", Namespace = CoreContracts.ManagementApiNamespace)]
    public class ForceTransferRequest
    {
        /// <summary>
        /// protection group configuration
        /// </summary>
        [DataMember(Name = "pg")]
        public AgentProtectionGroupConfiguration ProtectionGroup { get; set; }

        /// <summary>
        /// Force a base image when protection point is taken
        /// </summary>
        [DataMember(Name = "forceBi")]
        public bool ForceBaseImage { get; set; }

        /// <summary>
        /// True if the transfer should request syntheticIncremental instead of delta.
        /// Specified in the job request for error reporting/reasoning purposes.
        /// </summary>
        [DataMember(Name = "isSyntheticIncremental")]
        public bool IsSyntheticIncremental { get; set; }
    }
}
