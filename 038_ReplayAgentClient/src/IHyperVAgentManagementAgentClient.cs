/*
 * Client contract for Hyper-V virtual machines through an agent: verifying the connection,
 * creating or attaching to a machine, and renaming or deleting it. It also sets RAM, processor
 * count and asset tag, adds network adapters, DVD drives, ISO images and disks, and queries disks,
 * snapshots, version and free space. It covers file checks and deletion by path, and a data
 * transfer session that sends HttpContent under an id. Most machine calls are keyed by a
 * virtualMachineId string, and numeric inputs go in as strings. Every operation besides
 * ResetConnection has blocking and Task-returning Start forms, and some reads add Cached forms
 * taking a knownETag.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Microsoft.Http;
using WCFClientBase;

namespace Replay.Agent.Client
{
    public interface IHyperVAgentManagementAgentClient
    {
        void ResetConnection();
        /// <summary>
        /// Returns a bool, where the VerifyConnect calls of the pairing and machine metadata
        /// clients return a Guid.
        /// </summary>
        bool VerifyConnection();
        Task<bool> StartVerifyConnection();
        CachedResponse<bool> CachedVerifyConnection(string knownETag);
        Task<CachedResponse<bool>> StartCachedVerifyConnection(string knownETag);
        VirtualNetworksCollection GetAvailableVirtualNetworks(string virtualMachineId);
        Task<VirtualNetworksCollection> StartGetAvailableVirtualNetworks(string virtualMachineId);
        CachedResponse<VirtualNetworksCollection> CachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag);
        Task<CachedResponse<VirtualNetworksCollection>> StartCachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag);
        /// <summary>
        /// GetOrCreateVirtualMachineAndAttach and AttachToExistingVirtualMachine take the same
        /// HyperVVirtualMachineRequest and return the same response type, so the caller chooses
        /// between them by which method it calls.
        /// </summary>
        HyperVVirtualMachineResponse GetOrCreateVirtualMachineAndAttach(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);
        Task<HyperVVirtualMachineResponse> StartGetOrCreateVirtualMachineAndAttach(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);
        HyperVVirtualMachineResponse AttachToExistingVirtualMachine(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);
        Task<HyperVVirtualMachineResponse> StartAttachToExistingVirtualMachine(HyperVVirtualMachineRequest hyperVVirtualMachineRequest);
        void DeleteVirtualMachine(string virtualMachineId);
        Task StartDeleteVirtualMachine(string virtualMachineId);
        void RenameVirtualMachine(string virtualMachineId, string newVirtualMachineName);
        Task StartRenameVirtualMachine(string virtualMachineId, string newVirtualMachineName);
        string GetVirtualMachineName(string virtualMachineId);
        Task<string> StartGetVirtualMachineName(string virtualMachineId);
        CachedResponse<string> CachedGetVirtualMachineName(string virtualMachineId, string knownETag);
        Task<CachedResponse<string>> StartCachedGetVirtualMachineName(string virtualMachineId, string knownETag);
        /// <summary>
        /// ramValue here and processorCount below are strings, so megabyte and count values are
        /// sent as text.
        /// </summary>
        void SetRamMegabytes(string virtualMachineId, string ramValue);
        Task StartSetRamMegabytes(string virtualMachineId, string ramValue);
        void SetProcessorCount(string virtualMachineId, string processorCount);
        Task StartSetProcessorCount(string virtualMachineId, string processorCount);
        void SetAssetTag(string virtualMachineId, string assetTag);
        Task StartSetAssetTag(string virtualMachineId, string assetTag);
        /// <summary>
        /// Takes an operatingSystemFamily string and no virtualMachineId, so the call does not name
        /// a particular machine.
        /// </summary>
        int GetMaximumProcessorCount(string operatingSystemFamily);
        Task<int> StartGetMaximumProcessorCount(string operatingSystemFamily);
        CachedResponse<int> CachedGetMaximumProcessorCount(string operatingSystemFamily, string knownETag);
        Task<CachedResponse<int>> StartCachedGetMaximumProcessorCount(string operatingSystemFamily, string knownETag);
        void AddNetworkAdapter(string virtualMachineId, string networkAdapterName);
        Task StartAddNetworkAdapter(string virtualMachineId, string networkAdapterName);
        void AddDvdDrive(string virtualMachineId);
        Task StartAddDvdDrive(string virtualMachineId);
        void AddIsoImage(string virtualMachineId, string isoPath);
        Task StartAddIsoImage(string virtualMachineId, string isoPath);
        void InsertIntegrationServices(string virtualMachineId);
        Task StartInsertIntegrationServices(string virtualMachineId);
        VirtualDiskCollection GetVirtualDisks(string virtualMachineId);
        Task<VirtualDiskCollection> StartGetVirtualDisks(string virtualMachineId);
        CachedResponse<VirtualDiskCollection> CachedGetVirtualDisks(string virtualMachineId, string knownETag);
        Task<CachedResponse<VirtualDiskCollection>> StartCachedGetVirtualDisks(string virtualMachineId, string knownETag);
        /// <summary>
        /// storageController is passed as a string, while DetachVirtualDisk below needs only the
        /// machine and the diskPath.
        /// </summary>
        void AttachVirtualDisk(string virtualMachineId, string diskPath, string storageController);
        Task StartAttachVirtualDisk(string virtualMachineId, string diskPath, string storageController);
        void DetachVirtualDisk(string virtualMachineId, string diskPath);
        Task StartDetachVirtualDisk(string virtualMachineId, string diskPath);
        /// <summary>
        /// EndSession returns a bool, while PingSession below takes the same virtualMachineId and
        /// returns nothing.
        /// </summary>
        bool EndSession(string virtualMachineId);
        Task<bool> StartEndSession(string virtualMachineId);
        int GetSnapshotsCount(string virtualMachineId);
        Task<int> StartGetSnapshotsCount(string virtualMachineId);
        CachedResponse<int> CachedGetSnapshotsCount(string virtualMachineId, string knownETag);
        Task<CachedResponse<int>> StartCachedGetSnapshotsCount(string virtualMachineId, string knownETag);
        void PingSession(string virtualMachineId);
        Task StartPingSession(string virtualMachineId);
        Version GetVersion();
        Task<Version> StartGetVersion();
        CachedResponse<Version> CachedGetVersion(string knownETag);
        Task<CachedResponse<Version>> StartCachedGetVersion(string knownETag);
        /// <summary>
        /// ExistFile and DeleteFile take a raw path and no virtualMachineId, so they address a path
        /// rather than a given machine.
        /// </summary>
        bool ExistFile(string path);
        Task<bool> StartExistFile(string path);
        CachedResponse<bool> CachedExistFile(string path, string knownETag);
        Task<CachedResponse<bool>> StartCachedExistFile(string path, string knownETag);
        void DeleteFile(string path);
        Task StartDeleteFile(string path);
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);
        Task<VirtualApplianceDisksInformationSummary> StartGetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);
        /// <summary>
        /// GetFreeSpace returns a ulong for a path and, unlike ExistFile, has no Cached form.
        /// </summary>
        ulong GetFreeSpace(string path);
        Task<ulong> StartGetFreeSpace(string path);
        /// <summary>
        /// InitializeDataTransferSession returns a Guid for a target, but
        /// FinalizeDataTransferSession and TransferData take their id as a string rather than a
        /// Guid.
        /// </summary>
        Guid InitializeDataTransferSession(string target);
        Task<Guid> StartInitializeDataTransferSession(string target);
        /// <summary>
        /// deleteData is also a string, so its value is passed as text.
        /// </summary>
        void FinalizeDataTransferSession(string id, string deleteData);
        Task StartFinalizeDataTransferSession(string id, string deleteData);
        /// <summary>
        /// TransferData sends an HttpContent body, with its count given as a string.
        /// </summary>
        void TransferData(string id, string count, HttpContent content);
        Task StartTransferData(string id, string count, HttpContent content);
        void RearrangeBootOrder(string virtualMachineId);
        Task StartRearrangeBootOrder(string virtualMachineId);
        /// <summary>
        /// GetConfigurationSetupStatus has no Cached form, so each call goes to the agent.
        /// </summary>
        ConfigurationSetupStatus GetConfigurationSetupStatus(string virtualMachineId);
        Task<ConfigurationSetupStatus> StartGetConfigurationSetupStatus(string virtualMachineId);
    }
}
