namespace Replay.Core.Client
{
    using Replay.Common.Contracts.Exceptions;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.Transfer;
    using System.Threading.Tasks;
    using WCFClientBase;

    /// <summary>
    /// The Transfer Manager Core client.
    /// </summary>
    public interface ITransferQueueManagementCoreClient
    {
        /// <summary>
        /// Resets connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets data transfer queue contents.
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        TransferQueueEntryInfoCollection GetQueueContents();

        /// <summary>
        /// Starts the get queue contents.
        /// </summary>
        /// <returns></returns>
        Task<TransferQueueEntryInfoCollection> StartGetQueueContents();

        /// <summary>
        /// Gets data transfer queue contents or returns null result if data is not modified
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        CachedResponse<TransferQueueEntryInfoCollection> CachedGetQueueContents(string knownETag);

        /// <summary>
        /// Starts the cached get queue contents.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TransferQueueEntryInfoCollection>> StartCachedGetQueueContents(string knownETag);

        /// <summary>
        /// Gets data transfer queue contents that are pending (not yet started) on the core.
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        TransferQueueEntryInfoCollection GetPendingQueueEntries();

        /// <summary>
        /// Starts the get pending queue entries.
        /// </summary>
        /// <returns></returns>
        Task<TransferQueueEntryInfoCollection> StartGetPendingQueueEntries();

        /// <summary>
        /// Gets data transfer queue contents that are pending (not yet started) on the core or returns null result if data is not modified
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        CachedResponse<TransferQueueEntryInfoCollection> CachedGetPendingQueueEntries(string knownETag);

        /// <summary>
        /// Starts the cached get pending queue entries.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TransferQueueEntryInfoCollection>> StartCachedGetPendingQueueEntries(string knownETag);

        /// <summary>
        /// Gets data transfer queue contents that are active (started but not yet finished) on the core.
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        TransferQueueEntryInfoCollection GetActiveQueueEntries();

        /// <summary>
        /// Starts the get active queue entries.
        /// </summary>
        /// <returns></returns>
        Task<TransferQueueEntryInfoCollection> StartGetActiveQueueEntries();

        /// <summary>
        /// Gets data transfer queue contents that are active (started but not yet finished) on the core or returns null result if data is not modified
        /// </summary>
        /// <returns>List of data transfer jobs in queue</returns>
        CachedResponse<TransferQueueEntryInfoCollection> CachedGetActiveQueueEntries(string knownETag);

        /// <summary>
        /// Starts the cached get active queue entries.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TransferQueueEntryInfoCollection>> StartCachedGetActiveQueueEntries(string knownETag);

        /// <summary>
        /// Cancels all active and pending transfers on the core's transfer queue.
        /// </summary>
        void CancelAllTransfers();

        /// <summary>
        /// Starts the cancel all transfers.
        /// </summary>
        /// <returns></returns>
        Task StartCancelAllTransfers();

        /// <summary>
        /// Gets the entry info.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <returns>The data transfer job details</returns>
        TransferQueueEntryInfo GetEntryInfo(string transferId);

        /// <summary>
        /// Starts the get entry information.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <returns></returns>
        Task<TransferQueueEntryInfo> StartGetEntryInfo(string transferId);

        /// <summary>
        /// Gets the entry info or returns null result if data is not modified
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <returns>The data transfer job details</returns>
        CachedResponse<TransferQueueEntryInfo> CachedGetEntryInfo(string transferId, string knownETag);

        /// <summary>
        /// Starts the cached get entry information.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <returns></returns>
        Task<CachedResponse<TransferQueueEntryInfo>> StartCachedGetEntryInfo(string transferId, string knownETag);

        /// <summary>
        /// Cancel the specified transfer.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        void CancelTransfer(string transferId);

        /// <summary>
        /// Starts the cancel transfer.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <returns></returns>
        Task StartCancelTransfer(string transferId);

        /// <summary>
        /// Drops the specified transfer by the specified offset.
        /// </summary>
        /// <param name="transferId">The transfer id.</param>
        /// <param name="priorityChange"> request for chnage of priority</param>
        void AdjustTransferPriority(string transferId, ChangeTransferPriorityRequest priorityChange);

        /// <summary>
        /// Starts the adjust transfer priority.
        /// </summary>
        /// <returns></returns>
        Task StartAdjustTransferPriority(string transferId, ChangeTransferPriorityRequest priorityChange);

        /// <summary>
        /// Gets the queue configuration.
        /// </summary>
        /// <returns>The data transfer cofiguration</returns>
        TransferQueueServiceConfiguration GetQueueConfiguration();

        /// <summary>
        /// Starts the get queue configuration.
        /// </summary>
        /// <returns></returns>
        Task<TransferQueueServiceConfiguration> StartGetQueueConfiguration();

        /// <summary>
        /// Gets the queue configuration or returns null if data is not modified
        /// </summary>
        /// <returns>The data transfer cofiguration</returns>
        CachedResponse<TransferQueueServiceConfiguration> CachedGetQueueConfiguration(string knownETag);

        /// <summary>
        /// Starts the cached get queue configuration.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TransferQueueServiceConfiguration>> StartCachedGetQueueConfiguration(string knownETag);

        /// <summary>
        /// Sets the queue configuration.
        /// </summary>
        /// <param name="config">The data transfer cofiguration.</param>
        void SetQueueConfiguration(TransferQueueServiceConfiguration config);

        /// <summary>
        /// Starts the set queue configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <returns></returns>
        Task StartSetQueueConfiguration(TransferQueueServiceConfiguration config);
    }
}
