/*
 * Defines the client contract for browsing and managing recovery points and volume images. It
 * covers per-agent and per-repository listings, paged and filtered queries, details and summaries,
 * and locked keys. It also returns raw key and block data as streams. Deletions can target an
 * agent, a chain, a range or a descriptor, alongside image checks, recovery-point check settings
 * and tree export. Each operation has a Start-prefixed Task twin, and many reads also have Cached
 * forms that add knownETag last and wrap the result in CachedResponse. Several requests return a
 * Guid, while deletions return DeleteRecoveryPointsResponse.
 */
using System;
using System.IO;

using Replay.Common.Contracts;

using WCFClientBase;
using WCF = WCFClientBase;

using Replay.Core.Contracts.Dashboard;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.Checks;
using Replay.Core.Contracts.RecoveryPoints.ExportJobs;

namespace Replay.Core.Client
{
    /// <summary>
    /// Recovery Points management interface.
    /// </summary>
    public interface IRecoveryPointsManagementCoreClient
    {
        void ResetConnection();
        /// <summary>
        /// Takes no arguments, unlike GetAllRecoveryPoints below, which is scoped by agentId.
        /// </summary>
        AgentRecoveryPointsInfoCollection GetAgentsRecoveryPointsInfo();
        System.Threading.Tasks.Task<AgentRecoveryPointsInfoCollection> StartGetAgentsRecoveryPointsInfo();
        CachedResponse<AgentRecoveryPointsInfoCollection> CachedGetAgentsRecoveryPointsInfo(string knownETag);
        System.Threading.Tasks.Task<CachedResponse<AgentRecoveryPointsInfoCollection>> StartCachedGetAgentsRecoveryPointsInfo(string knownETag);

        RecoveryPointSummaryInfoCollection GetAllRecoveryPoints(string agentId);
        System.Threading.Tasks.Task<RecoveryPointSummaryInfoCollection> StartGetAllRecoveryPoints(string agentId);
        CachedResponse<RecoveryPointSummaryInfoCollection> CachedGetAllRecoveryPoints(string agentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedGetAllRecoveryPoints(string agentId, string knownETag);

        /// <summary>
        /// Takes a request object instead of loose strings and has no cached form.
        /// </summary>
        RecoveryPointSummaryInfoCollection GetMostRecentRecoveryPoints(GetMostRecentRecoveryPointsRequest request);
        System.Threading.Tasks.Task<RecoveryPointSummaryInfoCollection> StartGetMostRecentRecoveryPoints(GetMostRecentRecoveryPointsRequest request);

        /// <summary>
        /// repositoryId comes before agentId. Both are strings, so swapping them still compiles
        /// silently.
        /// </summary>
        RecoveryPointSummaryInfoCollection GetRecoveryPointsByRepository(string repositoryId, string agentId);
        System.Threading.Tasks.Task<RecoveryPointSummaryInfoCollection> StartGetRecoveryPointsByRepository(string repositoryId, string agentId);
        CachedResponse<RecoveryPointSummaryInfoCollection> CachedGetRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<RecoveryPointSummaryInfoCollection>> StartCachedGetRecoveryPointsByRepository(string repositoryId, string agentId, string knownETag);
        /// <summary>
        /// max travels as a string and the time window as TimeLimits. GetRecoveryPointsByDateRange
        /// has an identical signature, and neither has a cached form.
        /// </summary>
        GetRecoveryPointsResponse GetRecoveryPoints(string agentId, string max, TimeLimits dateTimeRequest);
        System.Threading.Tasks.Task<GetRecoveryPointsResponse> StartGetRecoveryPoints(string agentId, string max, TimeLimits dateTimeRequest);
        GetRecoveryPointsResponse GetRecoveryPointsByDateRange(string agentId, string max, TimeLimits dateTimeRequest);
        System.Threading.Tasks.Task<GetRecoveryPointsResponse> StartGetRecoveryPointsByDateRange(string agentId, string max, TimeLimits dateTimeRequest);
        /// <summary>
        /// The paging values max and page are strings, so a caller holding ints formats them first;
        /// for example, 25 and 3 become "25" and "3". The cached form appends knownETag after page.
        /// </summary>
        GetRecoveryPointsResponse GetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page);
        System.Threading.Tasks.Task<GetRecoveryPointsResponse> StartGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page);
        CachedResponse<GetRecoveryPointsResponse> CachedGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<GetRecoveryPointsResponse>> StartCachedGetRecoveryPointsWithRepositoryByPage(string repositoryId, string agentId, string max, string page, string knownETag);
        GetRecoveryPointsResponse GetRecoveryPointsByPage(string agentId, string max, string page);
        System.Threading.Tasks.Task<GetRecoveryPointsResponse> StartGetRecoveryPointsByPage(string agentId, string max, string page);
        CachedResponse<GetRecoveryPointsResponse> CachedGetRecoveryPointsByPage(string agentId, string max, string page, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<GetRecoveryPointsResponse>> StartCachedGetRecoveryPointsByPage(string agentId, string max, string page, string knownETag);
        /// <summary>
        /// The filtered page query takes a RecoveryPointInfoFilter after page and, unlike the
        /// unfiltered one, has no cached form.
        /// </summary>
        GetRecoveryPointsResponse GetFilteredRecoveryPointsByPage(string agentId, string max, string page, RecoveryPointInfoFilter filter);
        System.Threading.Tasks.Task<GetRecoveryPointsResponse> StartGetFilteredRecoveryPointsByPage(string agentId, string max, string page, RecoveryPointInfoFilter filter);

        /// <summary>
        /// Only the Compatible variant below offers cached forms; this one has plain and async
        /// forms only.
        /// </summary>
        RecoveryPointInfo GetRecoveryPointDetails(string recoveryPointId);
        System.Threading.Tasks.Task<RecoveryPointInfo> StartGetRecoveryPointDetails(string recoveryPointId);

        RecoveryPointInfo GetRecoveryPointDetailsCompatible(string recoveryPointId);
        System.Threading.Tasks.Task<RecoveryPointInfo> StartGetRecoveryPointDetailsCompatible(string recoveryPointId);
        CachedResponse<RecoveryPointInfo> CachedGetRecoveryPointDetailsCompatible(string recoveryPointId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<RecoveryPointInfo>> StartCachedGetRecoveryPointDetailsCompatible(string recoveryPointId, string knownETag);

        /// <summary>
        /// Returns RecoveryPointSummaryInfo rather than the RecoveryPointInfo given by the details
        /// calls.
        /// </summary>
        RecoveryPointSummaryInfo GetRecoveryPointSummary(string recoveryPointId);
        System.Threading.Tasks.Task<RecoveryPointSummaryInfo> StartGetRecoveryPointSummary(string recoveryPointId);

        /// <summary>
        /// Locked keys follow the same split: the plain call has no cached forms, and the
        /// Compatible variant does.
        /// </summary>
        LockedKeysInfo GetRecoveryPointLockedKeys(string recoveryPointId);
        System.Threading.Tasks.Task<LockedKeysInfo> StartGetRecoveryPointLockedKeys(string recoveryPointId);

        LockedKeysInfo GetRecoveryPointLockedKeysCompatible(string recoveryPointId);
        System.Threading.Tasks.Task<LockedKeysInfo> StartGetRecoveryPointLockedKeysCompatible(string recoveryPointId);
        CachedResponse<LockedKeysInfo> CachedGetRecoveryPointLockedKeysCompatible(string recoveryPointId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<LockedKeysInfo>> StartCachedGetRecoveryPointLockedKeysCompatible(string recoveryPointId, string knownETag);

        /// <summary>
        /// Keyed by imageId, not recoveryPointId; the raw key and data calls below take the same
        /// imageId.
        /// </summary>
        VolumeImageInfo GetVolumeImageDetails(string imageId);
        System.Threading.Tasks.Task<VolumeImageInfo> StartGetVolumeImageDetails(string imageId);
        CachedResponse<VolumeImageInfo> CachedGetVolumeImageDetails(string imageId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<VolumeImageInfo>> StartCachedGetVolumeImageDetails(string imageId, string knownETag);

        /// <summary>
        /// Returns a Stream rather than a typed object, so callers read the content themselves. The
        /// Text variant has the same signature.
        /// </summary>
        Stream GetImageRawKeys(string imageId);
        System.Threading.Tasks.Task<Stream> StartGetImageRawKeys(string imageId);
        Stream GetImageRawKeysText(string imageId);
        System.Threading.Tasks.Task<Stream> StartGetImageRawKeysText(string imageId);

        /// <summary>
        /// blockOffset and blockLength are strings like the paging values, so a caller with numbers
        /// formats them before calling.
        /// </summary>
        Stream GetImageRawData(string imageId, string blockOffset, string blockLength);
        System.Threading.Tasks.Task<Stream> StartGetImageRawData(string imageId, string blockOffset, string blockLength);
        /// <summary>
        /// Returns nothing and takes a fileName, instead of handing back a Stream like
        /// GetImageRawData.
        /// </summary>
        void GetEntireImageRawData(string imageId, string fileName);
        System.Threading.Tasks.Task StartGetEntireImageRawData(string imageId, string fileName);

        /// <summary>
        /// Three delete scopes share one response type: everything for an agentId, a chain named by
        /// recoveryPointId, and a range described by AdHocDeleteRecoveryPointsRequest.
        /// </summary>
        DeleteRecoveryPointsResponse DeleteRecoveryPointsForAgent(string agentId);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsForAgent(string agentId);
        DeleteRecoveryPointsResponse DeleteRecoveryPointsChain(string recoveryPointId);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsChain(string recoveryPointId);
        DeleteRecoveryPointsResponse DeleteRecoveryPointsRange(AdHocDeleteRecoveryPointsRequest deleteRangeRequest);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteRecoveryPointsRange(AdHocDeleteRecoveryPointsRequest deleteRangeRequest);

        /// <summary>
        /// Both checks return a Guid: one from a target string plus a VolumeImageDescriptor, the
        /// other from a job request.
        /// </summary>
        Guid CheckAgentVolumeImagesSupport(string target, VolumeImageDescriptor descriptor);
        System.Threading.Tasks.Task<Guid> StartCheckAgentVolumeImagesSupport(string target, VolumeImageDescriptor descriptor);

        Guid CheckAgentVolumeImages(CheckAgentRecoveryPointsJobRequest checkRequest);
        System.Threading.Tasks.Task<Guid> StartCheckAgentVolumeImages(CheckAgentRecoveryPointsJobRequest checkRequest);

        /// <summary>
        /// The descriptor and job-request deletions return DeleteRecoveryPointsResponse rather than
        /// the Guid the check calls return, even though DeleteVolumeImages takes a JobRequest.
        /// </summary>
        DeleteRecoveryPointsResponse DeleteVolumeImagesSupport(VolumeImageDescriptor descriptor);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteVolumeImagesSupport(VolumeImageDescriptor descriptor);

        DeleteRecoveryPointsResponse DeleteVolumeImages( DeleteVolumeImagesJobRequest deleteRequest);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteVolumeImages(DeleteVolumeImagesJobRequest deleteRequest);

        /// <summary>
        /// Answers with a bool and has no cached form.
        /// </summary>
        bool IsOrphanRecoveryPoint(string recoveryPointId);
        System.Threading.Tasks.Task<bool> StartIsOrphanRecoveryPoint(string recoveryPointId);

        /// <summary>
        /// The setter and the getter below share AgentRecoveryPointCheckSettings; only the getter
        /// has cached forms.
        /// </summary>
        void SetAgentRecoveryPointCheckSettings(string agentId, AgentRecoveryPointCheckSettings recoveryPointsSettings);
        System.Threading.Tasks.Task StartSetAgentRecoveryPointCheckSettings(string agentId, AgentRecoveryPointCheckSettings recoveryPointsSettings);

        /// <summary>
        /// Keyed by a recoveryPointId and returns the same response type as the other deletions.
        /// </summary>
        DeleteRecoveryPointsResponse DeleteOrphanVolumeImagesChains(string recoveryPointId);
        System.Threading.Tasks.Task<DeleteRecoveryPointsResponse> StartDeleteOrphanVolumeImagesChains(string recoveryPointId);

        AgentRecoveryPointCheckSettings GetAgentRecoveryPointCheckSettings(string agentId);
        System.Threading.Tasks.Task<AgentRecoveryPointCheckSettings> StartGetAgentRecoveryPointCheckSettings(string agentId);
        CachedResponse<AgentRecoveryPointCheckSettings> CachedGetAgentRecoveryPointCheckSettings(string agentId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<AgentRecoveryPointCheckSettings>> StartCachedGetAgentRecoveryPointCheckSettings(string agentId, string knownETag);

        /// <summary>
        /// Returns a Guid for the export request.
        /// </summary>
        Guid ExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request);
        System.Threading.Tasks.Task<Guid> StartExportVolumeImagesTree(ExportVolumeImagesTreeJobRequest request);

    }
}
