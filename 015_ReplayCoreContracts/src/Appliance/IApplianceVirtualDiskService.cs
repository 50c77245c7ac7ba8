/*
 * Creates, validates, names and deletes appliance virtual disks and raises DiskAdded and
 * DiskDeleted; both events use plain EventHandler, so subscribers get no disk details and must
 * query them.
 */
using System;
using System.Threading;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Appliance;

namespace Replay.Core.Contracts.Appliance
{
    public interface IApplianceVirtualDiskService
    {
        event EventHandler DiskAdded;

        event EventHandler DiskDeleted;

        string GenerateDefaultDiskName(ApplianceVolumeTypes volumeType);

        /// <summary>
        /// Only creation takes a CancellationToken.
        /// </summary>
        ApplianceDiskDescriptorBase CreateVirtualDisk(VirtualDiskCreationParametersBase virtualDiskCreationParameters, CancellationToken cancellationToken);

        void DeleteVirtualDisk(ApplianceDiskDescriptorBase applianceDiskDescriptorBase);

        void ValidateVirtualDiskCreationParameters(VirtualDiskCreationParametersBase virtualDiskCreationParameters);
    }
}
