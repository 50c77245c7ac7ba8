using System;
using Replay.Core.Contracts.Configuring;
using Replay.Core.Contracts.Transfer;

namespace Replay.Core.Contracts.Agents.Configuration
{
    /// <summary>
    /// Represents the Agent transfer configurator.
    /// </summary>
    public interface IAgentTransferConfigurator : IConfigurator<AgentTransferConfiguration>
    {
        /// <summary>
        /// Raised when Agent transfer priority changed.
        /// </summary>
        event EventHandler<AgentEventArgs> TransferPriorityChanged;
    }
}
