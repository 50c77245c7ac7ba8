namespace Replay.Core.Contracts.ReplayEngine
{
    using Replay.Core.Contracts.EphemeralAccounts;
    using System;

    /// <summary>
    /// Defines standard behavior of the Ephemeral Account in scope of this OS ONLY.
    /// </summary>
    public interface IReplayEngineEphemeralAccount : IEphemeralAccount
    {
        /// <summary>
        /// Gets the unique identifier of the associated Agent.
        /// </summary>
        Guid AssociatedAgentId { get; }
    }
}
