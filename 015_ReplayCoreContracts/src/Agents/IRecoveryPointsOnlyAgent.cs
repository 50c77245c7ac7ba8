namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// An agent that is no longer protected and only keeps its recovery points.
    /// </summary>
    public interface IRecoveryPointsOnlyAgent : IAgent
    {
    }
}
