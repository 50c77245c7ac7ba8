using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.Amazon.Glacier;
using Replay.Common.Contracts.Cloud.Rackspace;
using Replay.Common.Contracts.Cloud.WindowsAzure;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Common.Contracts.Virtualization.EC2;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.Resources;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Cloud
{
    /// <summary>
    /// This interface allows working with the Cloud provider settings.
    /// Through this interface, Cloud accounts can be retrieved, added, updated, and deleted as well as retrieving and setting the Cloud configuration.
    /// In addition, the ability to list containers, items, folders, and files is available via this interface.
    /// </summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("cloud/")]
    [Description("This interface allows working with the Cloud provider settings. Through this interface, Cloud accounts can be retrieved, added, updated, and deleted as well as retrieving and setting the Cloud configuration. In addition, the ability to list containers, items, folders, and files is available via this interface.")]
    public interface ICloudManagement
    {
        /// <summary>
        /// Gets cloud containers
        /// </summary>
        [WebGet(UriTemplate = "containers/{accountId}"), FaultContract(typeof(ServerError))]
        [Description("Gets cloud containers.")]
        CloudItemCollection ListContainers(string accountId);

        /// <summary>
        /// Gets cloud files and folders
        /// </summary>
        [WebInvoke(UriTemplate = "items", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Gets cloud files and folders.")]
        CloudItemCollection ListItems(CloudLocation cloudLocation);

        /// <summary>
        /// Gets cloud folders
        /// </summary>
        [WebInvoke(UriTemplate = "folders", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Gets cloud folders.")]
        CloudItemCollection ListFolders(CloudLocation cloudLocation);

        /// <summary>
        /// Gets cloud files
        /// </summary>
        [WebInvoke(UriTemplate = "files", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Gets cloud files.")]
        CloudItemCollection ListFiles(CloudLocation cloudLocation);

        /// <summary>
        /// Starts an upload
        /// </summary>
        [WebInvoke(UriTemplate = "upload", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Starts an upload.")]
        Guid StartUpload(UploadToCloudJobRequest request);

        /// <summary>
        /// Starts a download
        /// </summary>
        [WebInvoke(UriTemplate = "download", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Starts a download.")]
        Guid StartDownload(DownloadFromCloudJobRequest request);

        /// <summary>
        /// Add account to cloud configuration
        /// </summary>
        [WebInvoke(UriTemplate = "addConfigurationAccount", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Add account to cloud configuration.")]
        Guid AddConfigurationAccount(CloudAccount account);

        /// <summary>
        /// Edit existing account of cloud configuration
        /// </summary>
        [WebInvoke(UriTemplate = "updateConfigurationAccount", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Edit existing account of cloud configuration.")]
        void UpdateConfigurationAccount(CloudAccount account);

        /// <summary>
        /// Delete existing account of cloud configuration
        /// </summary>
        [WebInvoke(UriTemplate = "configurationAccount/{accountId}", Method = "DELETE"), FaultContract(typeof(ServerError))]
        [Description("Delete existing account of cloud configuration.")]
        void DeleteConfigurationAccount(string accountId);

        /// <summary>
        /// Checks whether cloud account is used, e.g. scheduled archive
        /// </summary>
        [WebGet(UriTemplate = "isConfigurationAccountUsed/{accountId}"), FaultContract(typeof(ServerError))]
        [Description("Checks whether cloud account is used, e.g. scheduled archive.")]
        bool IsConfigurationAccountUsed(string accountId);

        /// <summary>
        /// Get existing account of cloud configuration
        /// </summary>
        [WebGet(UriTemplate = "configurationAccount/{accountId}"), FaultContract(typeof(ServerError))]
        [Description("Get existing account of cloud configuration.")]
        CloudAccount GetConfigurationAccount(string accountId);

        /// <summary>
        /// Verify cloud availability
        /// </summary>
        [WebInvoke(UriTemplate = "verifyConnect", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Verify cloud availability.")]
        void VerifyConnect(CloudAccount account);

        /// <summary>
        /// Gets cloud configuration
        /// </summary>
        [WebGet(UriTemplate = "config"), FaultContract(typeof(ServerError))]
        [Description("Gets cloud configuration.")]
        CloudServiceConfiguration GetCloudConfiguration();

        /// <summary>
        /// Sets cloud configuration
        /// </summary>
        [WebInvoke(UriTemplate = "setConfig", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Sets cloud configuration.")]
        void SetCloudConfiguration(CloudServiceConfiguration cloudConfiguration);

        /// <summary>
        /// Gets Rackspace regions
        /// </summary>
        [WebGet(UriTemplate = "rackspaceRegions"), FaultContract(typeof(ServerError))]
        [Description("Gets Rackspace regions.")]
        RackspaceRegionsCollection GetRackspaceRegions();

        /// <summary>
        /// Gets Azure regions
        /// </summary>
        [WebGet(UriTemplate = "azureRegions"), FaultContract(typeof(ServerError))]
        [Description("Gets Azure regions.")]
        AzureRegionsCollection GetAzureRegions();

        /// <summary>
        /// Gets EC2 security information specific to an environment whose method is being called
        /// </summary>
        [WebGet(UriTemplate = "ec2/environment/{accountId}"), FaultContract(typeof(ServerError))]
        [Description("Gets EC2 security information specific to an environment whose method is being called.")]
        Ec2VpcInfoCollection GetEc2Environment(string accountId);

        /// <summary>
        /// Gets the amazon glacier job's info.
        /// </summary>
        [WebInvoke(UriTemplate = "amazonGlacierJobInfo/{jobId}", Method = "POST"), FaultContract(typeof(ServerError))]
        [Description("Gets the amazon glacier job's info.")]
        AmazonGlacierJobInfo GetAmazonGlacierJobInfo(string jobId, AmazonCloudBackupLocation location);
    }

}
