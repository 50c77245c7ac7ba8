/*
 * Declares the client contract for the export queue and a deploy queue. Export entries can be
 * listed, read one by one, cancelled all at once or through a CancelExportsRequest, and the queue
 * configuration can be read or replaced, while deploy entries can only be read here. Each
 * operation has a blocking form and a Start form returning a Task. Reads also get Cached forms
 * that take a known ETag.
 */
using System.Threading.Tasks;
using Replay.Core.Contracts.Export;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IExportQueueManagementCoreClient
    {
        /// <summary>
        /// No Task or Cached twin exists for ResetConnection, unlike every other member here.
        /// </summary>
        void ResetConnection();
        ExportQueueEntryInfoCollection GetQueueContents();
        Task<ExportQueueEntryInfoCollection> StartGetQueueContents();
        CachedResponse<ExportQueueEntryInfoCollection> CachedGetQueueContents(string knownETag);
        Task<CachedResponse<ExportQueueEntryInfoCollection>> StartCachedGetQueueContents(string knownETag);
        void CancelAllExports();
        Task StartCancelAllExports();
        ExportQueueEntryInfo GetEntryInfo(string exportId);
        Task<ExportQueueEntryInfo> StartGetEntryInfo(string exportId);
        CachedResponse<ExportQueueEntryInfo> CachedGetEntryInfo(string exportId, string knownETag);
        Task<CachedResponse<ExportQueueEntryInfo>> StartCachedGetEntryInfo(string exportId, string knownETag);
        void CancelExports(CancelExportsRequest request);
        Task StartCancelExports(CancelExportsRequest request);
        ExportQueueServiceConfiguration GetConfiguration();
        Task<ExportQueueServiceConfiguration> StartGetConfiguration();
        CachedResponse<ExportQueueServiceConfiguration> CachedGetConfiguration(string knownETag);
        Task<CachedResponse<ExportQueueServiceConfiguration>> StartCachedGetConfiguration(string knownETag);
        void SetConfiguration(ExportQueueServiceConfiguration config);
        Task StartSetConfiguration(ExportQueueServiceConfiguration config);

        /// <summary>
        /// Deploy entries are read by deployId, apart from exportId. This interface offers no call
        /// to cancel or configure deploys.
        /// </summary>
        DeployQueueEntryInfo GetDeployEntryInfo(string deployId);
        Task<DeployQueueEntryInfo> StartGetDeployEntryInfo(string deployId);
        CachedResponse<DeployQueueEntryInfo> CachedGetDeployEntryInfo(string deployId, string knownETag);
        Task<CachedResponse<DeployQueueEntryInfo>> StartCachedGetDeployEntryInfo(string deployId, string knownETag);

        DeployQueueEntryInfoCollection GetDeployQueueContents();
        Task<DeployQueueEntryInfoCollection> StartGetDeployQueueContents();
        CachedResponse<DeployQueueEntryInfoCollection> CachedGetDeployQueueContents(string knownETag);
        Task<CachedResponse<DeployQueueEntryInfoCollection>> StartCachedGetDeployQueueContents(string knownETag);
        uint GetExportRetryTimeoutMinutes();
        Task<uint> StartGetExportRetryTimeoutMinutes();
        CachedResponse<uint> CachedGetExportRetryTimeoutMinutes(string knownETag);
        Task<CachedResponse<uint>> StartCachedGetExportRetryTimeoutMinutes(string knownETag);
        /// <summary>
        /// The setter takes the minutes as a string while the getters return uint, so a caller
        /// turns a value such as 30 into "30" before calling.
        /// </summary>
        void SetExportRetryTimeoutMinutes(string minutes);
        Task StartSetExportRetryTimeoutMinutes(string minutes);
    }
}
