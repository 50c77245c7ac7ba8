/*
 * Holds hypervisor account details and storage locations for a virtual appliance, configured with
 * VirtualApplianceConfiguration, and shares signatures with the same-named
 * IVirtualApplianceManagement operations.
 */
using System;
using Replay.Common.Contracts.Appliance.Virtual;
using Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    public interface IHypervisorAccountInformationProvider : IConfigurableService<VirtualApplianceConfiguration>
    {
        void SetupAccountInformation(HypervisorAccountInformation accountInformation);

        HypervisorAccountInformation GetHypervisorAccountInformation();

        VirtualApplianceStorageLocationsCollection GetAvailableStorageLocations();

        /// <summary>
        /// Add returns a Guid while Delete takes the identifier as a string.
        /// </summary>
        Guid AddStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        void UpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        void DeleteStorageLocation(string storageLocationId);
    }
}
