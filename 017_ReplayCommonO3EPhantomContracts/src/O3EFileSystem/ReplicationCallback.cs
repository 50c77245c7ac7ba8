namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using Data;

    /// <summary>
    /// Callback that the replicator calls periodically so the client can track the status of the replication.
    /// </summary>
    /// <param name="bytesCopied">The total amount of bytes copied up to now.</param>
    /// <param name="status">The status of the replication.</param>
    public delegate void ReplicationCallback(ulong bytesCopied, ErrorCode status);
}
