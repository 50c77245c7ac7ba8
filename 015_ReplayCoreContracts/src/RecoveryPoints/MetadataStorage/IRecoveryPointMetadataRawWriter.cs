using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.RecoveryPoints.MetadataStorage
{
    /// <summary>
    /// Writes a metadata entry as raw records. The entry is not complete until Commit is called.
    /// Dispose it afterwards.
    /// </summary>
    public interface IRecoveryPointMetadataRawWriter : IDisposable
    {
        /// <summary>
        /// The entry being written. Its state reads InProgress until the entry is committed.
        /// </summary>
        RecoveryPointMetadataEntry Entry { get; }

        /// <summary>
        /// Gets the key size
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Writes raw records. The data, blockOffsets and meta buffers are paired by index.
        /// </summary>
        Task StartWrite(IBuffer<byte> data, IBuffer<ulong> blockOffsets, IBuffer<RecordMetadata> meta, uint recordCount);

        /// <summary>
        /// Writes blocks by key. Keys that are not found are reported through cacheMissCallback.
        /// </summary>
        Task StartWriteKeys<T>(IBuffer<byte> recordKeys, IBuffer<ulong> blockOffsets, IBuffer<T> recordState,
                               System.Action<ulong, T, int> cacheMissCallback, uint recordCount) where T : struct;

        // inits the commit phase in backend and returns the object's Entry
        RecoveryPointMetadataEntry Commit();
    }
}
