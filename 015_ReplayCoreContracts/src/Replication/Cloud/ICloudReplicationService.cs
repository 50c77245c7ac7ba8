namespace Replay.Core.Contracts.Replication.Cloud
{
    /// <summary>
    /// Separate from IReplicationService: cloud replication is forced per agent through its own
    /// request type.
    /// </summary>
    public interface ICloudReplicationService
    {
        /// <summary>
        ///     Force replication for agent to cloud storage
        /// </summary>
        /// <param name="request">The force cloud replication request</param>
        void ForceReplication(ForceCloudReplicationRequest request);
    }
}
