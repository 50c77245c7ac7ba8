/*
 * A disposable capture of a virtual machine at one point in time, holding its volumes, raw disks,
 * shadow copy, snapshot set id and creation time. It produces storage metadata and configuration
 * file lists, finds a device by GUID name, and maps a volume GUID name to virtual disk paths.
 * SetVssBackupResult and DeleteShadowCopy both take the backup outcome as a bool, and WaitDispose
 * bounds disposal with a timeout and a cancellation token.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.HyperV.Protection;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public interface IVirtualMachineState : IDisposable
    {
        bool IsDisposed { get; }

        bool IsConsistent { get; }

        IHyperVWmiProtectedVM VirtualMachine { get; }

        IReadOnlyCollection<IVirtualMachineVolume> Volumes { get; }
        IReadOnlyCollection<IVirtualHardDisk> RawDisks { get; }

        IVirtualMachineShadowCopy ShadowCopy { get; }

        Guid SnapshotSetId { get; }

        DateTime CreationTime { get; }

        HyperVVirtualMachineStorageMetadata GetStorageMetadata();

        void SetVssBackupResult(bool success);

        IVirtualDevice FindDeviceByName(string guidName);

        void WaitDispose(TimeSpan timeout, CancellationToken token);

        void DeleteShadowCopy(bool isBackupSucceeded);

        StringCollection GetVirtualDiskPaths(string volumeGuidName);

        VirtualMachineConfigurationFileCollection GetVirtualMachineConfigurationFiles();
    }
}
