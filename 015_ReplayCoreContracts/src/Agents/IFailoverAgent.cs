namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the failover agent.
    /// </summary>
    public interface IFailoverAgent : IProtectedAgent, IReplicatedAgent
    {
        /// <summary>
        /// Converts the Agent to protected (destroys replicated Agent, deletes data files, etc.)
        /// </summary>
        void ConvertToProtected();
    }
}
