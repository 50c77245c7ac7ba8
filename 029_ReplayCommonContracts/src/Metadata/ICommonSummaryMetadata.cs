/*
 * Core machine metadata that ICommonMetadata builds on: host identity, memory, operating system,
 * volumes, disks and storage-space collections.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.StorageSpaces;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Common.Contracts.Metadata
{
    public interface ICommonSummaryMetadata
    {
        String HostName { get; set; }
        UInt64 PhysicalMemory { get; set; }
        VolumesCollection Volumes { get; set; }
        DiskCollection Disks { get; set; }
        String OSCaption { get; set; }
        String CSDVersion { get; set; }
        /// <summary>
        /// Inside Replay.Common.Contracts.Metadata the System. prefix binds to the nested
        /// Metadata.System namespace, found before the framework's System.
        /// </summary>
        System.OperatingSystemFamily OSVersion { get; set; }
        System.ProcessorArchitecture OSArchitecture { get; set; }
        String OSPath { get; set; }
        Guid AgentId { get; set; }
        bool OSSupportsDeduplication { get; set; }
        VirtualMachineType VirtualMachineType { get; set; }
        bool HasSwapPartition { get; set; }
        bool IsStoragePoolEnabled { get; set; }
        StoragePoolCollection StoragePools { get; set; }
        StorageNodeCollection StorageNodes { get; set; }
        VirtualDiskCollection VirtualDisks { get; set; }
        bool IsSingleInstanceStorageSupported { get; set; }
    }
}
