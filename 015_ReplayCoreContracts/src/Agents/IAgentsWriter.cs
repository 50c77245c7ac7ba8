namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the Agents writer.
    /// </summary>
    public interface IAgentsWriter
    {
        /// <summary>
        /// Adds the Agent to container.
        /// </summary>
        /// <param name="agent">The Agent.</param>
        void Add(IAgent agent);
        
        /// <summary>
        /// Removes the Agent from container.
        /// </summary>
        /// <param name="agent">The Agent.</param>
        void Remove(IAgent agent);
    }
}
