/*
 * Declares the client contract for Oracle database recovery points: listing them per agent or per
 * repository and agent, and deleting them per agent or per chain. Each operation other than
 * ResetConnection has a blocking form and a Start-prefixed Task form. The two list operations also
 * have Cached forms that take a knownETag and return CachedResponse. Both delete operations return
 * DeleteRecoveryPointsResponse from the general RecoveryPoints contracts rather than an
 * Oracle-specific type.
 */
namespace Replay.Core.Client
{
    using System.Threading.Tasks;

    using Replay.Core.Contracts.Oracle.OracleDatabaseRecoveryPoints;
    using Replay.Core.Contracts.RecoveryPoints;

    using WCFClientBase;

    public interface IOracleDatabaseRecoveryPointsManagementCoreClient
    {
        void ResetConnection();

        OracleDatabaseRecoveryPointSummaryInfoCollection GetAllOracleDatabaseRecoveryPoints(
            string agentId);

        Task<OracleDatabaseRecoveryPointSummaryInfoCollection> StartGetAllOracleDatabaseRecoveryPoints(
            string agentId);

        CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection> CachedGetAllOracleDatabaseRecoveryPoints(
            string agentId,
            string knownETag);

        Task<CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection>> StartCachedGetAllOracleDatabaseRecoveryPoints(
            string agentId,
            string knownETag);

        /// <summary>
        /// Narrows GetAllOracleDatabaseRecoveryPoints to one repository; repositoryId comes before
        /// agentId, so both being strings means swapped arguments are not caught at compile time.
        /// </summary>
        OracleDatabaseRecoveryPointSummaryInfoCollection GetOracleDatabaseRecoveryPointsByRepository(
            string repositoryId,
            string agentId);

        Task<OracleDatabaseRecoveryPointSummaryInfoCollection> StartGetOracleDatabaseRecoveryPointsByRepository(
            string repositoryId,
            string agentId);

        CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection> CachedGetOracleDatabaseRecoveryPointsByRepository(
            string repositoryId,
            string agentId,
            string knownETag);

        Task<CachedResponse<OracleDatabaseRecoveryPointSummaryInfoCollection>> StartCachedGetOracleDatabaseRecoveryPointsByRepository(
            string repositoryId,
            string agentId,
            string knownETag);

        DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsForAgent(
            string agentId);

        Task<DeleteRecoveryPointsResponse> StartDeleteOracleDatabaseRecoveryPointsForAgent(
            string agentId);

        /// <summary>
        /// Keyed by a single recoveryPointId rather than an agent, unlike
        /// DeleteOracleDatabaseRecoveryPointsForAgent above.
        /// </summary>
        DeleteRecoveryPointsResponse DeleteOracleDatabaseRecoveryPointsChain(
            string recoveryPointId);

        Task<DeleteRecoveryPointsResponse> StartDeleteOracleDatabaseRecoveryPointsChain(
            string recoveryPointId);
    }
}
