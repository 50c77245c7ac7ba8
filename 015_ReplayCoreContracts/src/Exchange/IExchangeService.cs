using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Metadata.Exchange;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using Replay.Core.Contracts.Exchange.MountabilityChecks;
using Replay.Core.Contracts.Replication.Jobs;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.ServiceHost.Contracts.Services;
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Exchange
{
    using Common.Contracts.Metadata;

    /// <summary>
    /// Internal interface for Exchange service.
    /// </summary>
    public interface IExchangeService : IConfigurableService<ExchangeServiceConfiguration>, IBackupableService
    {
        /// <summary>
        /// Raised when a recovery point has been mount tested.
        /// </summary>
        event EventHandler<RecoveryPointMountCheckedEventArgs> RecoveryPointMountChecked;

        /// <summary>
        /// Raised when a recovery point has been checksummed.
        /// </summary>
        event EventHandler<NightlyJobAgentEventArgs> ChecksumChecked;
            
        #region Mountability queue server-only members

        /// <summary>
        /// Gets/sets the configuration of the mountability queue.
        /// </summary>
        MountabilityCheckQueueServiceConfiguration MountabilityQueueConfig { get; set; }

        /// <summary>
        /// Immediately starts a mountability check for the given recovery point.
        /// </summary>
        Guid ForceMountabilityCheck(string recoveryPointId);

        /// <summary>
        /// Gets the contents of the mountability queue.
        /// </summary>
        ICollection<IMountabilityCheckQueueEntry> MountabilityQueueContents { get; }

        /// <summary>
        /// Returns an entry from the mountability queue.
        /// </summary>
        IMountabilityCheckQueueEntry GetMountabilityQueueEntry(Guid entryId);

        #endregion

        #region Checksum check queue server-only members

        /// <summary>
        /// Gets/sets the configuration of the checksum check queue.
        /// </summary>
        ChecksumCheckQueueServiceConfiguration ChecksumCheckQueueConfig { get; set; }

        /// <summary>
        /// Gets the contents of the checksum check queue.
        /// </summary>
        ICollection<IChecksumCheckQueueEntry> ChecksumCheckQueueContents { get; }

        /// <summary>
        /// Immediately starts a checksum check for the given recovery point.
        /// </summary>
        Guid ForceChecksumCheck(string recoveryPointId);

        /// <summary>
        /// Returns an entry from the checksum check queue.
        /// </summary>
        IChecksumCheckQueueEntry GetChecksumCheckQueueEntry(Guid entryId);

        #endregion

        #region Exchange DLLs management

        /// <summary>
        /// Gets information about Exchange DLLs present on the current machine.
        /// </summary>
        ExchangeServerVersions GetPresentExchangeDllsVersions();
        
        /// <summary>
        /// Gets information about an Exchange DLL.
        /// </summary>
        FileInformation GetFileInfoForExchangeDll(string fileName, ExchangeServerVersion exchangeServerVersion);

        /// <summary>
        /// Creates a download request for a request (to be sent to an Agent) for Exchange DLLs. 
        /// </summary>
        DownloadExchangeDllsJobRequest CreateDownloadExchangeDllsRequest(IProtectedAgent agent, AgentMetadata metadata);

        /// <summary>
        /// Gets the current download job for an agent and Exchange version (will return null if there is no job running).
        /// </summary>
        IBackgroundJob GetExchangeDllDownloadJobForAgent(Guid agentId, ExchangeServerVersion exchangeVersion);

        #endregion

        /// <summary>
        /// Verifies credentials against an Exchange instance on the specified agent.
        /// Throws exception if validation fails.
        /// </summary>
        void VerifyCredentials(BaseCredentials credentials, IProtectedAgent agent);

        /// <summary>
        /// Executes when Checksum check job is done.
        /// </summary>
        void OnChecksumChecked(Guid agentId, bool isNightlyJob);

        /// <summary>
        /// Executes when recovery point mount check job is done.
        /// </summary>
        /// <param name="args">Event args.</param>
        void OnRecoveryPointMountChecked(RecoveryPointMountCheckedEventArgs args);

        /// <summary>
        /// Creates a upload request for a request (to be sent to a SlaveCore) for Exchange DLLs.
        /// </summary>
        /// <param name="slaveCoreId">SlaveCore ID.</param>
        /// <param name="volumeImagesToTransfer">Volume images to transfer.</param>
        /// <returns><see cref="ReplicationUploadExchangeDllsJobRequest"/></returns>
        ReplicationUploadExchangeDllsJobRequest CreateUploadExchangeDllsRequest(Guid slaveCoreId, IEnumerable<IVolumeImage> volumeImagesToTransfer);
    }
}
