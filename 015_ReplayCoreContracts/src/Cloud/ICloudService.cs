using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.Amazon.Glacier;
using Replay.Common.Contracts.Cloud.Amazon.Seeding;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Common.Contracts.Virtualization.EC2;
using Replay.Core.Contracts.AmazonSeeding;
using Replay.Core.Contracts.Backup.Locations;
using Replay.ServiceHost.Contracts.Services;
using System.Threading;

namespace Replay.Core.Contracts.Cloud
{
    /// <summary>
    /// Provides common cloud services:
    /// - Create, delete container
    /// - Create\delete files and folders in container.
    /// </summary>
    public interface ICloudService : IConfigurableService<CloudServiceConfiguration>
    {
        /// <summary>
        /// Gets cloud containers
        /// </summary>
        IEnumerable<CloudItem> ListContainers(Guid accountId);

        /// <summary>
        /// Gets folders in specific location
        /// </summary>
        IEnumerable<CloudItem> ListFolders(CloudLocation cloudLocation);

        /// <summary>
        /// Gets files in specific location
        /// </summary>
        IEnumerable<CloudItem> ListFiles(CloudLocation cloudLocation);

        /// <summary>
        /// Gets items (files and folders) in specific location
        /// </summary>
        IEnumerable<CloudItem> ListItems(CloudLocation cloudLocation);

        /// <summary>
        /// Returns list of content items with comprehensive metadata information such as creation time and hints on block based artifacts, e.g. replay.
        /// </summary>
        /// <param name="cloudLocation">
        /// Location on the cloud to be listed.
        /// </param>
        IEnumerable<CloudItem> ListAllItems(CloudLocation cloudLocation);

        /// <summary>
        /// Uploads file
        /// </summary>
        void UploadFile(string filePath, CloudLocation cloudLocation, FileLoadOption fileLoadOption,
            CancellationToken token, Action<ulong> progressCallback);

        /// <summary>
        /// Uploads folder (with subfolders and files)
        /// </summary>
        void UploadFolder(string folderPath, CloudLocation cloudLocation, FileLoadOption fileLoadOption, CancellationToken token, Action<ulong> progressCallback);

        /// <summary>
        /// Downloads file
        /// </summary>
        void DownloadFile(string targetPath, CloudLocation cloudLocation, FileLoadOption fileLoadOption,
            CancellationToken token,  Action<ulong> progressCallback);

        /// <summary>
        /// Downloads folder (with subfolders and files)
        /// </summary>
        void DownloadFolder(string targetPath, CloudLocation cloudLocation, FileLoadOption fileLoadOption,
            CancellationToken token, Action<ulong> progressCallback);

        /// <summary>
        /// Deletes container
        /// </summary>
        void DeleteContainer(CloudLocation cloudLocation);

        /// <summary>
        /// Deletes folder
        /// </summary>
        void DeleteFolder(CloudLocation cloudLocation);

        /// <summary>
        /// Deletes file
        /// </summary>
        void DeleteFile(CloudLocation cloudLocation);

        /// <summary>
        /// Adds account to configuration
        /// </summary>
        Guid AddConfigurationAccount(CloudAccount account);

        /// <summary>
        /// Updates account in configuration
        /// </summary>
        /// <param name="account">Account to be updated in cloud configuration</param>
        /// <param name="restoreAccountSensitiveInformation">
        /// if set to <c>true</c> restore account sensitive information before updating configuration; otherwise, <c>false</c>.
        /// </param>
        void UpdateConfigurationAccount(CloudAccount account, bool restoreAccountSensitiveInformation);

        /// <summary>
        /// Deletes account from configuration
        /// </summary>
        void DeleteConfigurationAccount(Guid accountName);

        /// <summary>
        /// Get existing account of cloud configuration
        /// </summary>
        CloudAccount GetCloudAccount(Guid accountId, bool clearAccountSensitiveInformation);

        /// <summary>
        /// Invokes cloud provider instance creation and listing
        /// </summary>
        /// <param name="account">
        /// The account.
        /// </param>
        void VerifyConnect(CloudAccount account);

        /// <summary>
        /// Gets EC2 security information specific to an environment whose method is being called.
        /// </summary>
        /// <param name="accountId">
        /// The account id.
        /// </param>
        /// <param name="region">
        /// The region.
        /// </param>
        /// <param name="zone">
        /// The zone.
        /// </param>
        Ec2VpcInfoCollection GetEc2Environment(Guid accountId, string region, string zone);

        /// <summary>
        /// Validates request parameters. 
        /// Throws an exception in case of any error.
        /// </summary>
        /// <param name="request">
        /// A <see cref="AmazonSeedJobRequest"/> parameter for validation. 
        /// </param>
        void ValidateRequest(AmazonSeedJobRequest request);

        /// <summary>
        /// Forms a request and sends it to Amazon.
        /// Throws an exception in case of any error.
        /// </summary>
        /// <param name="request">
        /// A <see cref="AmazonSeedJobRequest"/> parameter.
        /// </param>
        void CreateJob(AmazonSeedJobRequest request);

        /// <summary>
        /// Updates existing job.
        /// Throws an exception in case of any error.
        /// </summary>
        /// <param name="jobId">
        /// UID string of a job that should be updated. The job should be in active or update-scheduled state. 
        /// </param>
        /// <param name="request">
        /// A <see cref="AmazonSeedJobRequest"/> parameter.
        /// </param>
        void UpdateJob(string jobId, AmazonSeedJobRequest request);

        /// <summary>
        /// Cancels existing job.
        /// Throws an exception in case of any error.
        /// </summary>
        /// <param name="accountId">
        /// Amazon account ID.
        /// </param>
        /// <param name="jobId">
        /// UID string of a job to be cancelled.
        /// The job should be in active or update-scheduled state.
        /// </param>
        void CancelJob(Guid accountId, string jobId);

        /// <summary>
        /// Gets a list of all available active seed jobs (including update-scheduled jobs).
        /// </summary>
        /// <param name="accountId">
        /// Amazon account ID.
        /// </param>
        /// <returns>
        /// Returns a list of seed jobs.
        /// </returns>
        IEnumerable<SeedJob> SeedJobList(Guid accountId);

        /// <summary>
        /// Gets amazon glacier job info
        /// </summary>
        /// <param name="jobId"> The job Id.</param>
        /// <param name="useRequestTimeout">Whether retry-prone action needs to be wrapped in deadline (by default IO timeout)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        AmazonGlacierJobInfo GetAmazonGlacierJobInfo(string jobId, AmazonCloudBackupLocation location, bool useRequestTimeout, CancellationToken cancellationToken);

        /// <summary>
        /// Starts amazon glacier resource retrival job
        /// </summary>
        /// <param name="archiveId">The archive Id.</param>
        /// <param name="tier">The retrieval tier.</param>
        string StartAmazonGlacierRetrievalJob(string archiveId, AmazonGlacierTier tier, AmazonCloudBackupLocation location);
    }
}
