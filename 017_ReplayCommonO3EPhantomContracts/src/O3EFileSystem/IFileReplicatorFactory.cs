/*
 * Creates replicators between two files over an offset range, reporting through a
 * ReplicationCallback; IncludeImage and StartReplication take the same arguments.
 */
namespace Replay.Common.O3E.Phantom.Contracts.O3EFileSystem
{
    using System;

    public interface IFileReplicatorFactory
    {
        IFileReplicator IncludeImage(IFile source, IFile target, ulong sourceOffset, ulong targetOffset, ulong length, ReplicationCallback replicationCallback, IntPtr api);

        IFileReplicator StartReplication(IFile source, IFile target, ulong sourceOffset, ulong targetOffset, ulong length, ReplicationCallback replicationCallback, IntPtr api);
    }
}
