namespace Replay.Core.Contracts.Cloud.Deployment
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.Common.Contracts.Cloud;
    using Replay.Common.Contracts.Cloud.Credentials;
    using Replay.Common.Contracts.Cloud.Metadata;
    using Replay.Common.Contracts.Cloud.WindowsAzure;
    using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// This interface exposes methods that deal with management tasks of Azure
    /// </summary>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("armmanagement/")]
    [Description("RESTful API for the Azure resource manager management .")]
    public interface IAzureManagement : IManagementService
    {
        /// <summary>
        /// Gets a subscriptions list.
        /// </summary>
        /// <param name="credentials">Azure credentials.</param>
        /// <returns>A subscriptions list.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getSubscriptionIds", Method = "POST")]
        [Description("Lists available subscriptions by credentials")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        NamedValueCollection GetSubscriptions(WindowsAzureResourceManagerCredentials credentials);

        /// <summary>
        /// Gets a storage account.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>A storage account.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getLocationRegionNameForStorageAccount", Method = "POST")]
        [Description("Gets storage account location region name")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        StorageAccountProperties GetStorageAccount(AzureRequest azureRequest);

        /// <summary>
        /// Gets locations.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Subscription locations.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getLocations", Method = "POST")]
        [Description("Lists available locations by credentials")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        NamedValueCollection GetLocations(AzureRequest azureRequest);

        /// <summary>
        /// Gets resource groups.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Resource groups.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getResourceGroups", Method = "POST")]
        [Description("Lists available locations by request")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        StringCollection GetResourceGroups(AzureRequest azureRequest);

        /// <summary>
        /// Gets virtual networks.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Subscription virtual networks.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getVirtualNetworks", Method = "POST")]
        [Description("Lists available virtual networks by request")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        StringCollection GetVirtualNetworks(AzureRequest azureRequest);

        /// <summary>
        /// Gets available storage accounts.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Available storage accounts.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "azureResourceManagerRequest", Method = "POST")]
        [Description("Lists available storage accounts by request")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        StorageAccountInfoCollection GetAvailableStorageAccounts(AzureRequest azureRequest);

        /// <summary>
        /// Gets account metadata.
        /// </summary>
        /// <param name="azureRequest">The azure request.</param>
        /// <returns>Azure account metadata.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "accountMetadataRequest")]
        [Description("Gets Azure account metadata")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AzureAccountMetadata GetAzureAccountMetadata(AzureRequest azureRequest);

        /// <summary>
        /// Lists containers in specified storage account.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Container list in storage account.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "listContainers", Method = "POST")]
        [Description("Lists containers in specified storage account related to specified subscription")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CloudItemCollection ListContainers(AzureRequest azureRequest);

        /// <summary>
        /// Lists folders in container.
        /// </summary>
        /// <param name="azureRequest">Azure request.</param>
        /// <returns>Folder list in container.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "azurecontainerfolders", Method = "POST")]
        [Description("Lists folders in container inside of storage account related to subscription")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CloudItemCollection ListFolders(AzureRequest azureRequest);

        /// <summary>
        /// Validates credentials.
        /// </summary>
        /// <param name="credentials">Windows Azure resource group management credentials.</param>
        [OperationContract]
        [WebInvoke(UriTemplate = "validateCredentials", Method = "POST")]
        [Description("Validates credentials")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ValidateCredentials(WindowsAzureResourceManagerCredentials credentials);

        /// <summary>
        /// Lists available virtual machine sizes.
        /// </summary>
        /// <param name="azureRequest">The request parameters.</param>
        /// <returns>Cloud virtual machine size metadata collection.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "getavailablevirtualmachinesizes", Method = "POST")]
        [Description("Lists folders in container inside of storage account related to subscription")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        WindowsAzureVirtualMachineSizeMetadataCollection GetAvailableVirtualMachineSizes(AzureRequest azureRequest);

        /// <summary>
        /// Validates an Azure Resource Manager deployment request.
        /// </summary>
        /// <param name="request">Deployment request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validate/validateazureresourcemanagervirtualmachineconfiguration")]
        [Description("Validates an azure virtual machine configuration")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ValidateAzureResourceManagerDeploymentRequest(DeployCloudVirtualMachineJobRequest request);

        /// <summary>
        /// Validates Azure virtual machine options and destination.
        /// </summary>
        /// <param name="request">Deployment request.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "validate/validateazureresourcemanagervirtualmachinedestinationandvmoptions")]
        [Description("Validates an azure virtual machine options and destination")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        void ValidateAzureResourceManagerVirtualMachineNameAndPorts(DeployCloudVirtualMachineJobRequest request);

        /// <summary>
        /// Starts cloud VM deployment.
        /// </summary>
        /// <param name="request">Deployment request.</param>
        /// <returns>Job id.</returns>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "force")]
        [Description("Starts a new cloud virtual machine deployment")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        Guid ForceCloudVirtualMachineDeployment(DeployCloudVirtualMachineJobRequest request);

        /// <summary>
        /// Retrieves the list of disks at a specified location. Provides the list of volumes contained on each disk
        /// </summary>
        /// <param name="location">Windows Azure location</param>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "availabledisks")]
        [Description("Retrieves the list of disks at a specified location. Provides the list of volumes contained on each disk")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        CloudVirtualMachineDiskMetadataCollection GetDisksAvailableForVirtualMachineDeployment(WindowsAzureFilesLocation location);
    }
}
