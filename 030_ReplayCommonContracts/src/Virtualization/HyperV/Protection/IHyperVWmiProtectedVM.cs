/*
 * A disposable handle on one virtual machine, backed by a WMI ManagementObject. It reports
 * identity, generation, version, power flags, health and export status, and exposes a shared lock
 * object for state changes. WaitAndCreateStableState produces IVirtualMachineState captures, which
 * in turn point back to this machine. The handle also starts, turns off and shuts down the
 * machine, lists and destroys snapshots, and reads disk, VHD set and storage details. Settings,
 * network adapters and security are edited either as WMI text or through typed settings objects.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Threading;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.HyperV;
using Replay.Common.Contracts.HyperV.Protection;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.WmiApi;
using WCFClientBase;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public interface IHyperVWmiProtectedVM : IDisposable
    {
        string Name { get; }
        string Id { get; }
        HyperVVirtualMachineGenerationType Generation { get; }
        Version VirtualMachineVersion { get; }
        ManagementObject WmiObject { get; }
        bool Running { get; }
        bool Saved { get; }
        bool PoweredOff { get; }
        bool Paused { get; }
        bool Free { get; }
        bool Healthy { get; }
        string StatusesDescription { get; }

        IVirtualMachineState CurrentState { get; }
        /// <summary>
        /// A plain object used as a monitor; every caller coordinating state changes on this
        /// machine must lock this same instance for the lock to have any effect.
        /// </summary>
        object StateChangeLock { get; }
        ServerError MachineError { get; }
        bool IsExportInProgress { get; }

        VirtualMachineConfigurationFileCollection VirtualMachineConfigurationFiles { get; }

        /// <summary>
        /// Takes stable-state parameters, a timeout and a cancellation token. Both shared-disk
        /// lists are optional and default to null, so callers without shared disks can omit them.
        /// </summary>
        IVirtualMachineState WaitAndCreateStableState(
            StableStateParameters stateParameters,
            TimeSpan timeout,
            CancellationToken cancellationToken,
            IEnumerable<Guid> sharedDiskOwners = null,
            IEnumerable<string> sharedDiskPaths = null);

        IVirtualSystemSettingData GetVirtualSystemDefaultSettings();

        void DestroySnapshot(string affectedSnapshot);
        IList<string> GetHardDrivesPaths();
        void WaitForOperationsEnd();
        void Start();
        void Turnoff();
        /// <summary>
        /// Unlike Turnoff, this takes a reason string and returns a bool.
        /// </summary>
        bool Shutdown(string reason);
        void UpdateManagedObject();
        IVirtualSystemSettingData GetCurrentSnapshot();
        IList<IVirtualSystemSettingData> GetOurSnapshots();
        ManagementObject GetVirtualMachineConcreteSettingData(string concreteSettingName);

        HyperVVirtualMachineStateMetadata ReadStateMetadata();
        VirtualMachineStorageInfo ReadStorageInfo();
        /// <summary>
        /// A variant of ReadStorageInfo that is limited to the given volume names, whereas
        /// ReadStorageInfo takes no filter.
        /// </summary>
        VirtualMachineStorageInfo TryReadStorageInfoForDevices(VolumeNameCollection volumeNames);
        IEnumerable<IVirtualHardDiskData> GetHardDrives();
        StringCollection GetVhdSetPaths();
        StringCollection GetVhdsPaths();

        /// <summary>
        /// Takes the settings as a single management-object string; ModifyResourceSettings takes an
        /// array of such strings instead.
        /// </summary>
        void ModifyVirtualSystemSettingData(string managementObjectText);
        void ModifyResourceSettings(string[] managementObjects);
        /// <summary>
        /// The plural counterpart of GetVirtualMachineConcreteSettingData: it returns a wrapper
        /// collection rather than one ManagementObject.
        /// </summary>
        IManagementObjectWrapperCollection GetVirtualMachineConcreteSettingsData(string concreteSettingName);
        void AddNetworkAdapter(HyperVEthernetPortSettingData networkAdapter);
        void RemoveAllNetworkAdapters();
        IEnumerable<HyperVEthernetPortSettingData> GetNetworkAdapters();
        ManagementObject GetVirtualMachineSecuritySetting();
        void ModifySecuritySettings(HyperVVirtualMachineWmiSetting securitySettings);
    }
}
