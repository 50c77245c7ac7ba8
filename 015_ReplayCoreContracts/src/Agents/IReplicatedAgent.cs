namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// Represents the replicated agent.
    /// </summary>
    public interface IReplicatedAgent : IAgent, ISlaveCoreAgent
    {
        /// <summary>
        /// Sets value indicating whether currently agent awaits failover or failback.
        /// </summary>
        /// <param name="isPendingFailover">If set to <c>true</c> - agent awaits failover; otherwise it awaits failback.</param>
        void SetPendingFailover(bool isPendingFailover);
    }
}
