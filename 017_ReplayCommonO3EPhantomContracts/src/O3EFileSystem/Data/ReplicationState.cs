namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data
{
    /// <summary>
    /// From O3EFileSystem/Data/Client/Library.h<br/>
    /// Allows you to check the state of a replication operation.
    /// </summary>
    public enum ReplicationState
    {
        /// <summary>
        /// There was no replication or some error has happened when Replication was getting status.
        /// </summary>
        None,

        /// <summary>
        /// Replication is still running
        /// </summary>
        Running,

        /// <summary>
        /// Replication finished successfully
        /// </summary>
        Succeeded,

        /// <summary>
        /// Replication failed.
        /// </summary>
        Failed,
    }
}
