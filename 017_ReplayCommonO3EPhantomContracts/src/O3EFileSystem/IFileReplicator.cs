/*
 * A running replication that exposes its state and copied byte count and can be stopped on
 * request.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;

    public interface IFileReplicator : IDisposable
    {
        ReplicationState State { get; }

        ulong CopiedBytesCount { get; }

        void RequestStop();
    }
}
