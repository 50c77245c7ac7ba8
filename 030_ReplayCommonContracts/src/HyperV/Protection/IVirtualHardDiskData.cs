/*
 * Describes a virtual hard disk's files and bus. Paths, FileName and IsVhdSet are settable, while
 * the bus type and shared-VHDX status are read-only.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.HyperV.Protection
{
    public interface IVirtualHardDiskData
    {
        IEnumerable<string> Paths { get; set; }

        StorageBusType StorageBusType { get; }

        bool IsSharedVhdx { get; }

        string FileName { get; set; }

        bool IsVhdSet { get; set; }
    }
}
