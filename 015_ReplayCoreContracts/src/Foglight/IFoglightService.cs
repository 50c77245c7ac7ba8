namespace Replay.Core.Contracts.Foglight
{
    using System;

    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Services;

    /// <summary>
    /// Foglight service.
    /// </summary>
    public interface IFoglightService : IConfigurableService<FoglightConfiguration>
    {
        /// <summary>
        /// Gets the URL for agent.
        /// </summary>
        /// <param name="agentId">Identifier of the agent.</param>
        /// <returns>The URL for agent.</returns>
        string GetUrlForAgent(Guid agentId);

        /// <summary>
        /// Gets the URL for agent.
        /// </summary>
        /// <param name="agent">The agent.</param>
        /// <returns>The URL for agent.</returns>
        string GetUrlForAgent(IAgent agent);
    }
}
