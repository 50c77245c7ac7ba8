/*
 * One state of a virtual hard disk file: current and original path, file name, parent path and
 * parent link, identifier, format, type and maximum internal size. It also holds a settable
 * changes bitmap and protected-file record, plus flags for shared and temporary differencing
 * disks.
 */
using System;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Virtualization.HyperV.Protection.V2012;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public interface IVirtualHardDiskInfo
    {
        IBitmap ChangesBitmap { get; set; }

        ProtectedFileInternal ProtectedFile { get; set; }

        string Path { get; set; }

        string OriginalPath { get; set; }

        string FileName { get; }

        string ParentPath { get; }

        long MaxInternalSize { get; }

        /// <summary>
        /// A settable link, so states can be chained from child to parent.
        /// </summary>
        IVirtualHardDiskInfo ParentVirtualHardDiskInfo { get; set; }

        Guid VirtualDiskId { get; }

        VirtualHardDiskFormat Format { get; }

        VirtualHardDiskType DiskType { get; }

        bool IsShared { get; }

        bool IsTempDifferencingDisk { get; }
    }
}
