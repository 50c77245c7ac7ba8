using System;
using Replay.Common.Contracts.Cloud;
using Replay.Common.Contracts.Cloud.Amazon.Glacier;
using Replay.Common.Contracts.Cloud.WindowsAzure.Deployment;
using Replay.Core.Contracts.Backup.Locations;
using System.Threading;

namespace Replay.Core.Contracts.Cloud
{
    /// <summary>
    /// Provides a simple and convenient way to create instances of cloud providers without creating specific backup locations.
    /// </summary>
    public interface ICloudProviderFactory
    {
        /// <summary>
        /// Creates a new instance of cloud provider.
        /// </summary>
        ICloudProvider Create(Guid accountId, string containerName);

        /// <summary>
        /// Creates a new instance of cloud provider with the specified account and container names.
        /// </summary>
        ICloudProvider Create(CloudAccount cloudAccount, string containerName);

        /// <summary>
        /// Creates cloud provider for amazon glacier data recovery
        /// </summary>
        IAmazonGlacierCloudProvider CreateAmazonGlacier(AmazonCloudBackupLocation backupLocation, bool useRequestTimeout, CancellationToken cancellationToken);

        /// <summary>
        /// Creates a new instance of the cloud provider with the specified backup location.
        /// </summary>
        /// <param name="backupLocation">
        /// Cloud backup location.
        /// </param>
        ICloudProvider Create(CloudBackupLocation backupLocation);

        /// <summary>
        /// Creates a new instance of the cloud provider for the specified account.
        /// </summary>
        /// <param name="cloudAccount">
        /// The cloud account.
        /// </param>
        ICloudProvider Create(CloudAccount cloudAccount);

        /// <summary>
        /// Creates a new instance of cloud provider for mounting purposes.
        /// </summary>
        ICloudProvider CreateMounted(CloudBackupLocation backupLocation);

        /// <summary>
        /// Creates new resilient instance of cloud provider for data recovery purposes
        /// </summary>
        /// <param name="backupLocation">
        /// Cloud backup location.
        /// </param>
        /// <param name="cancellationToken">
        /// The cancellation token.
        /// </param>
        ICloudProvider CreateRetried(CloudBackupLocation backupLocation, CancellationToken cancellationToken);
    }
}
