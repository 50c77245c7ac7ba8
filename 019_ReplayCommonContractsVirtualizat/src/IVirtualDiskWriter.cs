/*
 * Contract for an asynchronous writer fed by a BlockingCollection of DiskWriteCommand, writing
 * into virtual disks keyed by uint for one VirtualDiskTarget. It also takes a disconnect handler,
 * a per-volume progress callback and an optional failureCallback that defaults to null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualDiskWriter
    {
        Task StartWriting(Dictionary<uint, IVirtualDisk> virtualDisks, VirtualDiskTarget target, CancellationToken cancellationToken, BlockingCollection<DiskWriteCommand> sourceCollection, Action<VolumeName, ulong> progressCallback, IDisconnectHandler disconnectHandler, Action<uint, VolumeName, Exception> failureCallback = null);
    }
}
