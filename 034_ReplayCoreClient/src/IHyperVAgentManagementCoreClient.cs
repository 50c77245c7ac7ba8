/*
 * Declares the client calls for working with virtual machines on a Hyper-V host. These cover
 * creating or attaching machines, renaming, deleting and sizing them, and adding adapters, drives,
 * ISO images and disks. They also end and ping sessions, check and delete files, read free space
 * and push data in transfer sessions. Each operation has a blocking method and a Start method
 * returning a Task, and many reads also come in Cached forms that take a known ETag. Many calls
 * name the machine by a virtualMachineId string.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.Virtualization.HyperV;
using WCFClientBase;

namespace Replay.Core.Client
{
	public interface IHyperVAgentManagementCoreClient
	{
		void ResetConnection();

		/// <summary>
		/// Returns a bool; the Cached forms return that bool inside a CachedResponse for the given
		/// knownETag.
		/// </summary>
		bool VerifyConnection();

		Task<bool> StartVerifyConnection();

		CachedResponse<bool> CachedVerifyConnection(string knownETag);

		Task<CachedResponse<bool>> StartCachedVerifyConnection(string knownETag);

		VirtualNetworksCollection GetAvailableVirtualNetworks(string virtualMachineId);

		Task<VirtualNetworksCollection> StartGetAvailableVirtualNetworks(string virtualMachineId);

		/// <summary>
		/// The Cached form puts knownETag after the key argument, here virtualMachineId; every
		/// keyed Cached read in this interface follows that order.
		/// </summary>
		CachedResponse<VirtualNetworksCollection> CachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag);

		Task<CachedResponse<VirtualNetworksCollection>> StartCachedGetAvailableVirtualNetworks(string virtualMachineId, string knownETag);

		/// <summary>
		/// This and AttachToExistingVirtualMachine both take a HyperVVirtualMachineRequest and
		/// return a HyperVVirtualMachineResponse, so a caller can switch between them without
		/// changing types.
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
		/// ramValue here and processorCount in SetProcessorCount are strings, so the caller passes
		/// the number as text, while GetMaximumProcessorCount returns an int.
		/// </summary>
		void SetRamMegabytes(string virtualMachineId, string ramValue);

		Task StartSetRamMegabytes(string virtualMachineId, string ramValue);

		void SetProcessorCount(string virtualMachineId, string processorCount);

		Task StartSetProcessorCount(string virtualMachineId, string processorCount);

		void SetAssetTag(string virtualMachineId, string assetTag);

		Task StartSetAssetTag(string virtualMachineId, string assetTag);

		/// <summary>
		/// Keyed by an operatingSystemFamily string rather than a virtualMachineId, and returns the
		/// limit as an int.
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

		void AttachVirtualDisk(string virtualMachineId, string diskPath, string storageController);

		Task StartAttachVirtualDisk(string virtualMachineId, string diskPath, string storageController);

		void DetachVirtualDisk(string virtualMachineId, string diskPath);

		Task StartDetachVirtualDisk(string virtualMachineId, string diskPath);

		/// <summary>
		/// EndSession returns a bool while PingSession below returns nothing, and both take only
		/// the virtualMachineId.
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
		/// ExistFile, DeleteFile and GetFreeSpace take a bare path with no virtualMachineId;
		/// GetFreeSpace returns an unsigned 64-bit value.
		/// </summary>
		bool ExistFile(string path);

		Task<bool> StartExistFile(string path);

		CachedResponse<bool> CachedExistFile(string path, string knownETag);

		Task<CachedResponse<bool>> StartCachedExistFile(string path, string knownETag);

		void DeleteFile(string path);

		Task StartDeleteFile(string path);

		/// <summary>
		/// Takes a VirtualApplianceDisksInStorageLocationsRequest and, unlike most reads here, has
		/// no Cached variant.
		/// </summary>
		VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);

		Task<VirtualApplianceDisksInformationSummary> StartGetVirtualApplianceDisksSummary(VirtualApplianceDisksInStorageLocationsRequest request);

		ulong GetFreeSpace(string path);

		Task<ulong> StartGetFreeSpace(string path);

		/// <summary>
		/// Returns a Guid, while FinalizeDataTransferSession and TransferData take their id as a
		/// string.
		/// </summary>
		Guid InitializeDataTransferSession(string target);

		Task<Guid> StartInitializeDataTransferSession(string target);

		/// <summary>
		/// deleteData is typed string rather than bool, so the flag is passed as text.
		/// </summary>
		void FinalizeDataTransferSession(string id,string deleteData);

		Task StartFinalizeDataTransferSession(string id, string deleteData);

		/// <summary>
		/// count is a string, and content is the only parameter in this interface whose type comes
		/// from Microsoft.Http.
		/// </summary>
		void TransferData(string id, string count, Microsoft.Http.HttpContent content);

		Task StartTransferData(string id, string count, Microsoft.Http.HttpContent content);

		void RearrangeBootOrder(string virtualMachineId);

		Task StartRearrangeBootOrder(string virtualMachineId);

		/// <summary>
		/// Has no Cached variant, so each call goes through the blocking or Start form.
		/// </summary>
		ConfigurationSetupStatus GetConfigurationSetupStatus(string virtualMachineId);

		Task<ConfigurationSetupStatus> StartGetConfigurationSetupStatus(string virtualMachineId);
	}
}
