/*
 * A disposable virtual disk exposing its partition table, image layers, signature, sector size and
 * track/head geometry, and capacity. Its content is available both as a sparse stream and as a
 * plain Stream, and Open is an explicit method of its own.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IVirtualDisk : IDisposable
    {
        #region Properties

        IPartitionTable Partitions { get; }

        IEnumerable<IDiskImageFile> Layers { get; }
        int Signature { get; }
        int SectorSize { get; }
        int SectorsPerTrack { get; }
        int HeadsPerCylinder { get; }
        ISparseStream Content { get; }

        long Capacity { get; }

        Stream LogicalStream { get; }

        #endregion

        void Open();
    }
}
