using System.Collections.Generic;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Cloud.Metadata;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.Cloud.Deployment;

namespace Replay.Core.Contracts.Cloud
{
    /// <summary>
    /// Provides Azure Resource Management Cloud Service methods
    /// </summary>
    public interface IAzureResourceManagerCloudService
    {
        /// <summary>
        /// Gets Azure subscriptions
        /// </summary>
        NamedValueCollection GetSubscriptions(WindowsAzureResourceManagerCredentials credentials);

        /// <summary>
        /// Gets all possible deployment locations
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        NamedValueCollection GetLocations(AzureRequest azureRequest);
        
        /// <summary>
        /// Gets available resource groups.
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        StringCollection GetResourceGroups(AzureRequest azureRequest);

        /// <summary>
        /// Gets available virtual networks.
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        StringCollection GetVirtualNetworks(AzureRequest azureRequest);

        /// <summary>
        /// Gets all available storage accounts
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        StorageAccountInfoCollection GetAvailableStorageAccounts(AzureRequest azureRequest);

        /// <summary>
        /// Gets Azure account metadata
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        AzureAccountMetadata GetAzureAccountMetadata(AzureRequest azureRequest);

        /// <summary>
        /// Gets Azure containers 
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        IEnumerable<CloudItem> ListContainers(AzureRequest azureRequest);

        /// <summary>
        /// Gets Azure folders on the specified location
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        IEnumerable<CloudItem> ListFolders(AzureRequest azureRequest);

        /// <summary>
        /// Validates wether such a user/password pair exists
        /// </summary>
        /// <param name="credentials">
        /// Azure credentials. 
        /// </param>
        void ValidateCredentials(WindowsAzureResourceManagerCredentials credentials);

        /// <summary>
        /// Validates parameters for Azure Resource Manager virtual machine deployment. 
        /// <param name="configuration">Deployment configuration that needs to be validated</param>
        /// </summary>
        void ValidateAzureResourceManagerVirtualMachineConfiguration(WindowsDeploymentConfiguration configuration);

        /// <summary>
        /// Gets available virtual machine sizes for specified location
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        /// <returns>
        /// Virtual machine sizes(including details about hard drives and network interfaces maximum count).
        /// </returns>
        WindowsAzureVirtualMachineSizeMetadataCollection GetAvailableVirtualMachineSizes(AzureRequest azureRequest);

        /// <summary>
        /// Validates request for deployment
        /// </summary>
        /// <param name="configuration">
        /// Deployment configuration.
        /// </param>
        void ValidateAzureResourceManagerDeploymentRequest(WindowsDeploymentConfiguration configuration);

        /// <summary>
        /// Gets available disks for virtual machine deployment
        /// </summary>
        /// <param name="location">Disk tag location</param>
        CloudVirtualMachineDiskMetadataCollection GetDisksAvailableForVirtualMachineDeployment(WindowsAzureFilesLocation location);

        /// <summary>
        /// Gets credentials for the storage account specified
        /// </summary>
        /// <param name="credentials">Credential containing tenantId, clientId and clientSecret information</param>
        /// <param name="storageAccountName">Storage account name to retrieve access keys for</param>
        /// <returns>Credentials object with the storage account name and its primary key as username and password</returns>
        WindowsAzureCredentials GetStorageAccountCredentials(WindowsAzureResourceManagerCredentials credentials, string storageAccountName);

        /// <summary>
        /// Gets an existing storage account's property
        /// </summary>
        /// <param name="azureRequest">The Azure request.</param>
        StorageAccountProperties GetStorageAccount(AzureRequest azureRequest);
    }
}
