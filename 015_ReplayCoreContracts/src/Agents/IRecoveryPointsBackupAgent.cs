namespace Replay.Core.Contracts.Agents
{
    /// <summary>
    /// An agent whose recovery points were created on a backup repository.
    /// </summary>
    public interface IRecoveryPointsBackupAgent : IAgent
    {
    }
}
