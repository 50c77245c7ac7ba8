using Replay.Common.Contracts.Transfer;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Represents settings for force transfer
    /// </summary>
    public class ForceTransferSettings
    {
        /// <summary>
        /// The Agent
        /// </summary>
        public IAgent Agent { get; set; }
        /// <summary>
        /// The transfer priority
        /// </summary>
        public Priority TransferPriority { get; set; }
        /// <summary>
        /// The protection group
        /// </summary>
        public AgentProtectionConfiguration ProtectionGroup { get; set; }
    }
}
