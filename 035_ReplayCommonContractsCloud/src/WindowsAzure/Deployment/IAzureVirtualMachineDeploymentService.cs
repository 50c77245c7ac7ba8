using Microsoft.Azure.Management.Compute.Fluent;
using Microsoft.Azure.Management.Fluent;
using Microsoft.Azure.Management.Network.Fluent;
using Microsoft.Azure.Management.Storage.Fluent;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment.DeploymentParts;
using System.Collections.Generic;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
	/// <summary>
	/// Provides a way to execute Azure Resource Manager operation in the on-prem environment.
	/// </summary>
	public interface IAzureVirtualMachineDeploymentService
	{
		/// <summary>
		/// Creates <see cref="IVirtualMachine"/> for the specified <see cref="IAzure"/> based on the specified managed disks from Azure actual storage account.
		/// </summary>
		IVirtualMachine ForceCloudVirtualMachineDeployment(IAzure azureResourceManager, AzureVirtualMachineDeploymentConfiguration azureVirtualMachineComponentsDeploymentConfiguration);

		/// <summary>
		/// Creates <see cref="IPublicIPAddress"/> for the specified <see cref="IAzure"/> based on the specified managed public IP address from Azure actual storage account.
		/// </summary>
		IPublicIPAddress CreatePublicIPAddress(IAzure azureResourceManager, AzurePublicIPAddressConfiguration azurePublicIpAddressConfiguration);

		/// <summary>
		/// Gets <see cref="INetwork"/> for the specified Azure Resource Manager and VNet name.
		/// </summary>
		INetwork GetNetwork(IAzure azureResourceManager, string networkName, string locationRegionName);

		/// <summary>
		/// Creates <see cref="INetwork"/> for the specified <see cref="IAzure"/> based on the specified managed network from Azure actual storage account.
		/// </summary>
		INetwork CreateNetwork(IAzure azureResourceManager, AzureNetworkConfiguration azureNetworkConfiguration);

		/// <summary>
		/// Creates <see cref="INetworkInterface"/> for the specified <see cref="IAzure"/> based on the specified managed network interface from Azure actual storage account.
		/// </summary>
		INetworkInterface CreateNetworkInterface(IAzure azureResourceManager, AzureNetworkInterfaceConfiguration azureNetworkConfiguration);

		/// <summary>
		/// Creates <see cref="IVirtualHardDisk"/> for the specified <see cref="IAzure"/> based on the specified managed OS disk from Azure actual storage account.
		/// </summary>
		IDisk CreateOperationSystemVirtualHardDisk(IAzure azureResourceManager, AzureOperationSystemVirtualHardDisk azureOperationSystemVirtualHardDiskConfiguration);

		/// <summary>
		/// Creates the list of <see cref="IVirtualHardDisk"/>s for the specified <see cref="IAzure"/> based on the specified managed data disks from Azure actual storage account.
		/// </summary>
		IEnumerable<IDisk> CreateDataVirtualHardDisks(IAzure azureResourceManager, AzureDataHardDisksConfiguration azureDataHardDisksConfiguration);

		/// <summary>
		/// Creates <see cref="IAvailabilitySet"/> for the specified <see cref="IAzure"/> based on the specified managed availabilty set.
		/// </summary>
		IAvailabilitySet CreateAvailabilitySets(IAzure azureResourceManager, AzureAvailableSetConfiguration azureAvailableSetConfiguration);

		/// <summary>
		/// Removes <see cref="IPublicIPAddress"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemovePublicIpAddress(IAzure azureResourceManager, string addressIpId);

		/// <summary>
		/// Removes <see cref="INetwork"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemoveNetwork(IAzure azureResourceManager, string networkId);

		/// <summary>
		/// Removes <see cref="INetworkInterface"/> for the specified actual storage account and resource manager.
		/// </summary>
		void RemoveNetworkInterface(IAzure azureResourceManager, string networkInterfaceId);

		/// <summary>
		/// Removes emulated Azure managed <see cref="IDisk"/>.
		/// </summary>
		void RemoveManagedDisks(IAzure azureResourceManager, IEnumerable<IDisk> dataHardDisks);

		/// <summary>
		/// Removes <see cref="IVirtualMachine"/>for the specified Azure Resource Manager.
		/// </summary>
		void RemoveVirtualMachine(IAzure azureResourceManager, string virtualMachineId);

		/// <summary>
		/// Removes <see cref="IAvailabilitySet"/> for the specified Azure Resource Manager.
		/// </summary>
		void RemoveAvailabilitySet(IAzure azureResourceManager, string availabilitySetId, string resourceGroupName);

		/// <summary>
		/// Gets <see cref="IStorageAccount"/> from amn <see cref="IAzure"/> by the specified storage account name.
		/// </summary>
		IStorageAccount GetStorageAccountByName(IAzure azureResourceManager, string storageAccountName);

		/// <summary>
		/// Gets the <see cref="IVirtualMachineSize"/> by its name.
		/// </summary>
		IVirtualMachineSize GetVirtualMachineSize(IAzure azureResourceManager, string virtualMachineSize, string locationRegionName);
	}
}
