using System.Collections.Generic;

using Replay.Common.Contracts.Cloud.Credentials;

using Microsoft.Azure.Management.Compute.Fluent;
using Microsoft.Azure.Management.Compute.Fluent.Models;
using Microsoft.Azure.Management.Fluent;
using Microsoft.Azure.Management.Network.Fluent;
using Microsoft.Azure.Management.ResourceManager.Fluent;
using Microsoft.Azure.Management.Storage.Fluent;

namespace Replay.Common.Contracts.Cloud.WindowsAzure
{
	/// <summary>
	/// Provides an access to the Azure Resource Manager.
	/// </summary>
	public interface IAzureClientWrapper
	{
		/// <summary>
		/// Gets all the available subscriptions for the specified Windows Azure Resource Manager credentials.
		/// </summary>
		IEnumerable<ISubscription> GetSubscriptions(WindowsAzureResourceManagerCredentials credentials);

		/// <summary>
		/// Gets all the available storage locations for the specified Windows Azure Resource Manager credentials.
		/// </summary>
		IEnumerable<ILocation> GetLocations(WindowsAzureResourceManagerCredentials credentials);

		/// <summary>
		/// Gets all the available resource groups for the specified Windows Azure Resource Manager credentials.
		/// </summary>
		IEnumerable<IResourceGroup> GetResourceGroups(WindowsAzureResourceManagerCredentials credentials, string locationRegionName);

		/// <summary>
		/// Gets all the available virtual networks for the specified Windows Azure Resource Manager credentials.
		/// </summary>
		IEnumerable<INetwork> GetVirtualNetworks(WindowsAzureResourceManagerCredentials credentials, string locationRegionName);

		/// <summary>
		/// Gets all the available storage accounts for the specified Windows Azure Resource Manager credentials.
		/// </summary>
		IEnumerable<IStorageAccount> GetAvailableStorageAccounts(WindowsAzureResourceManagerCredentials credentials, string locationRegionName);

		/// <summary>
		/// Gets the credentials for the specified storage account name.
		/// </summary>
		/// <param name="storageAccountName">Target storage account name</param>
		/// <param name="credentials">Target Azure Resource Manager credentials where Storage account exists</param>
		WindowsAzureCredentials GetStorageAccountCredentials(WindowsAzureResourceManagerCredentials credentials, string storageAccountName);

		/// <summary>
		/// Gets properties for the specified storage account name.
		/// </summary>
		/// <param name="storageAccountName">Target storage account name</param>
		/// <param name="credentials">Target Azure Resource Manager credentials where Storage account exists</param>
		/// <returns>
		/// Properties for the specified storage account name.
		/// </returns>
		StorageAccountProperties GetProperties(string storageAccountName, WindowsAzureResourceManagerCredentials credentials);

		/// <summary>
		/// Creates <see cref="IPublicIPAddress"/> for the specified actual storage account and resource manager.
		/// </summary>
		IPublicIPAddress CreatePublicIpAddress(IAzure azureResourceManager, string publicIpAddressName, IStorageAccount storageAccount, string resourceGroupName);

		/// <summary>
		/// Removes <see cref="IPublicIPAddress"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemovePublicIpAddress(IAzure azureResourceManager, string addressIPId);

		/// <summary>
		/// Gets <see cref="INetwork"/> for the specified Azure Resource Manager and VNet name.
		/// </summary>
		INetwork GetNetwork(IAzure azureResourceManager, string networkName, string locationRegionName);

		/// <summary>
		/// Creates <see cref="INetwork"/> for the specified actual storage account and resource manager.
		/// </summary>
		INetwork CreateNetwork(IAzure azureResourceManager, string networkName, string resourceGroupName, IStorageAccount storageAccount, string addressSpace, string subnetName, string subnetNumber);

		/// <summary>
		/// Creates <see cref="INetwork"/> for the specified actual storage account and resource manager.
		/// </summary>
		INetwork CreateNetwork(IAzure azureResourceManager, string networkName, string resourceGroupName, IStorageAccount storageAccount);

		/// <summary>
		/// Removes <see cref="INetwork"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemoveNetwork(IAzure azureResourceManager, string networkId);

		/// <summary>
		/// Creates <see cref="INetworkInterface"/> for the specified actual storage account and resource manager.
		/// </summary>
		INetworkInterface CreateNetworkInterface(IAzure azureResourceManager, string networkInterfaceName, IStorageAccount storageAccount, string resourceGroupName, INetwork network, IPublicIPAddress publicIpAddress);

		/// <summary>
		/// Removes <see cref="INetworkInterface"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemoveNetworkInterface(IAzure azureResourceManager, string networkInterfaceId);

		/// <summary>
		/// Creates <see cref="IWithManagedDiskAttach"/> as virtual Windows Server <see cref="IVirtualHardDisk"/> for the specified actual storage account and resource manager.
		/// </summary>
		IDisk CreateWindowsManagedDisk(IAzure azureResourceManager, string managedDiskName, string resourceGroupName, IStorageAccount storageAccount, string containerName, string folderName, string virtualHardDiskName, DiskSkuTypes diskType);

		/// <summary>
		/// Creates <see cref="IWithManagedDiskAttach"/> as virtual Linux Server <see cref="IVirtualHardDisk"/> for the specified actual storage account and resource manager.
		/// </summary>
		IDisk CreateLinuxManagedDisk(IAzure azureResourceManager, string managedDiskName, string resourceGroupName, IStorageAccount storageAccount, string containerName, string folderName, string virtualHardDiskName, DiskSkuTypes diskType);

		/// <summary>
		/// Creates <see cref="IWithManagedDiskAttach"/> as virtual <see cref="IVirtualHardDisk"/> for the specified actual storage account and resource manager.
		/// </summary>
		IDisk CreateDataManagedDisk(IAzure azureResourceManager, string managedDiskName, string resourceGroupName, IStorageAccount storageAccount, string containerName, string folderName, string virtualHardDiskName, DiskSkuTypes diskType);

		/// <summary>
		/// Removes malaged <see cref="IDisk"/>.
		/// </summary>
		void RemoveManagedDisk(IAzure azureResourceManager, IDisk hardDisk);

		/// <summary>
		/// Creates <see cref="IVirtualMachine"/> for the specified Azure Resource Manager based on the virtual <see cref="IDisk"/> from actual storage account.
		/// </summary>
		IVirtualMachine ForceDeployVirtualMachine(IAzure azureResourceManager, string resourceGroupName, IAvailabilitySet availabilitySet,
			IStorageAccount storageAccount, INetworkInterface networkInterface, string virtualMachineName, ICollection<IDisk> dataHardDisks,
			string virtualMachineSizeTypeName, OperatingSystemTypes operatingSystemTypes);

		/// <summary>
		/// Removes <see cref="IVirtualMachine"/>  for the specified Azure Resource Manager.
		/// </summary>
		void RemoveVirtualMachine(IAzure azureResourceManager, string virtualMachineId);

		/// <summary>
		/// Creates <see cref="IAvailabilitySet"/> for the specified Azure Resource Manager based on the virtual <see cref="IDisk"/> from actual storage account.
		/// </summary>
		IAvailabilitySet CreateAvailabilitySets(IAzure azureResourceManager, string resourceGroupName, IStorageAccount storageAccount, string availabilitySetName, AvailabilitySetSkuTypes availabilitySetType);

		/// <summary>
		/// Removes <see cref="IAvailabilitySet"/>  for the specified Azure Resource Manager.
		/// </summary>
		void RemoveAvailabilitySet(IAzure azureResourceManager, string availabilitySetName, string resourceGroupName);

		/// <summary>
		/// Gets the <see cref="IStorageAccount"/> by its name.
		/// </summary>
		IStorageAccount GetStorageAccountByName(IAzure azureResourceManager, string storageAccountName);

		/// <summary>
		/// Validates that the specified Windows Azure Resource Manager credentials are valid and user has
		/// required permissions to manage VMs.
		/// </summary>
		void ValidateCredentials(WindowsAzureResourceManagerCredentials credentials);

		/// <summary>
		/// Gets all the available <see cref="IVirtualMachineSize"/>.
		/// </summary>
		IEnumerable<IVirtualMachineSize> GetAvailableVirtualMachineSizes(WindowsAzureResourceManagerCredentials credentials, string locationRegionName);

		/// <summary>
		/// Gets the <see cref="IVirtualMachineSize"/> by its name.
		/// </summary>
		IVirtualMachineSize GetAvailableVirtualMachineSize(IAzure azureResourceManager, string virtualMachineSize, string locationRegionName);
	}
}
