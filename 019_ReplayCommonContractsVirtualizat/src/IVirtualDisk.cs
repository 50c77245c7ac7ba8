/*
 * Contract for a disposable virtual disk that may carry a snapshot. It is read and written in
 * sectors against either the base or the snapshot target, and it also offers key-value custom
 * metadata, batched writes and stream writes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Replay.Common.Containers.Contracts.Buffers;
using System.IO;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualDisk : IDisposable
    {
        [SuppressMessage("Microsoft.Design", "CA1044:PropertiesShouldNotBeWriteOnly", Justification = "Need setter for deserialization. Don't want to add private set since set would have to be public in the concrete object."), SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification = "I need to be able to set this for deserialization.")]
        Guid Id { get; set; }

        bool HasSnapshot { get; }

        ulong SectorSize { get; }

        ulong TotalSectorCapacity { get; }

        string BaseFileName { get; }

        string SnapshotFileName { get; }

        void TakeSnapshot(Func<object, int, bool> progressCallback, object progressCallbackData);

        void Delete(VirtualDiskTarget target);

        /// <summary>
        /// With no location given, metadata is read from or written to SeparateFile, so data kept
        /// WithinVirtualDisk needs that location passed explicitly.
        /// </summary>
        string ReadCustomMetadata(VirtualDiskTarget target, string key, VirtualDiskCustomMetadataLocation metadataLocation = VirtualDiskCustomMetadataLocation.SeparateFile);

        void WriteCustomMetadata(VirtualDiskTarget target, string key, string value, VirtualDiskCustomMetadataLocation metadataLocation = VirtualDiskCustomMetadataLocation.SeparateFile);

        /// <summary>
        /// Offsets and lengths are in sectors of bytesPerSector bytes, the same units as
        /// DiskWriteCommand.SectorOffset, SectorLength and SectorSize.
        /// </summary>
        void Read(VirtualDiskTarget target, ulong sectorOffset, ulong sectorLength, ulong bytesPerSector, IBuffer<byte> buffer);

        void Write(VirtualDiskTarget target, ulong sectorOffset, ulong sectorLength, ulong bytesPerSector, IBuffer<byte> buffer);

        void BeginBatch(VirtualDiskTarget target);

        void EndBatch();

        void WriteStream(VirtualDiskTarget target, MemoryStream stream);
    }
}
