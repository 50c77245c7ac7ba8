/*
 * Declares the client contract for O3E Phantom repositories: global enablement and configuration,
 * creating, opening, deleting and reconfiguring repositories, check and maintenance runs,
 * freezing, encryption passphrases, stored cores, snapshot versions and storage groups. Each
 * operation other than ResetConnection has a blocking form and a Start-prefixed form that returns
 * a Task of the same result. Many reads also have Cached forms that take a knownETag and return
 * CachedResponse. Delete, CheckRepository, MaintainRepository and OpenExistingRepository return a
 * Guid rather than a result object, and several yes/no options such as ignoreErrors and the delete
 * flags are passed as strings.
 */
namespace Replay.Core.Client
{
    using System;

    using Replay.Core.Contracts.O3E.Phantom;

    using System.Threading.Tasks;

    using WCFClientBase;

    public interface IO3EPhantomManagementCoreClient
    {
        void ResetConnection();

        /// <summary>
        /// O3E being enabled and O3E deployment being enabled are separate flags, each queried by
        /// its own call.
        /// </summary>
        bool IsO3EEnabled();
        Task<bool> StartIsO3EEnabled();

        bool IsO3EDeploymentEnabled();
        Task<bool> StartIsO3EDeploymentEnabled();

        O3EServiceConfiguration GetConfiguration();
        Task<O3EServiceConfiguration> StartGetConfiguration();

        CachedResponse<O3EServiceConfiguration> CachedGetConfiguration(
            string knownETag);

        Task<CachedResponse<O3EServiceConfiguration>> StartCachedGetConfiguration(
            string knownETag);

        /// <summary>
        /// Global configuration takes no id; per-repository configuration instead goes through
        /// SetConfiguration with an id and O3ERepositoryOverallConfiguration, the same type
        /// CreateRepository consumes.
        /// </summary>
        void SetGlobalConfiguration(
            O3EServiceConfiguration configuration);

        Task StartSetGlobalConfiguration(
            O3EServiceConfiguration configuration);

        O3ECreateRepositoryResponse CreateRepository(
            O3ERepositoryOverallConfiguration overallConfiguration);

        Task<O3ECreateRepositoryResponse> StartCreateRepository(
            O3ERepositoryOverallConfiguration overallConfiguration);

        /// <summary>
        /// ignoreErrors is a string, not a bool; the credentials use the shared O3ECredentials type
        /// from Replay.Common, the same type GetStoredCoresInRepository takes.
        /// </summary>
        bool TestConnection(
            string ignoreErrors,
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials repositoryCredentials);

        Task<bool> StartTestConnection(
            string ignoreErrors,
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials repositoryCredentials);

        O3ERepositoryInfoDictionary GetRepositories();
        Task<O3ERepositoryInfoDictionary> StartGetRepositories();

        CachedResponse<O3ERepositoryInfoDictionary> CachedGetRepositories(
            string knownETag);

        Task<CachedResponse<O3ERepositoryInfoDictionary>> StartCachedGetRepositories(
            string knownETag);

        O3ERepositoryInfo GetRepositoryById(
            string id);

        Task<O3ERepositoryInfo> StartGetRepositoryById(
            string id);

        CachedResponse<O3ERepositoryInfo> CachedGetRepositoryById(
            string id,
            string knownETag);

        Task<CachedResponse<O3ERepositoryInfo>> StartCachedGetRepositoryById(
            string id,
            string knownETag);

        bool RepositoryExists(
            string id);

        Task<bool> StartRepositoryExists(
            string id);

        /// <summary>
        /// Even this yes/no existence check has a Cached form, keyed by the repository id together
        /// with knownETag.
        /// </summary>
        CachedResponse<bool> CachedRepositoryExists(
            string id,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedRepositoryExists(
            string id,
            string knownETag);

        /// <summary>
        /// Both delete options are strings, and the call returns a Guid rather than void, unlike
        /// SetConfiguration, so callers get back an identifier for the deletion.
        /// </summary>
        Guid Delete(
            string id,
            string deleteRepositoryContent,
            string deleteContainers);

        Task<Guid> StartDelete(
            string id,
            string deleteRepositoryContent,
            string deleteContainers);

        void SetConfiguration(
            string id,
            O3ERepositoryOverallConfiguration overallConfiguration);

        Task StartSetConfiguration(
            string id,
            O3ERepositoryOverallConfiguration overallConfiguration);

        /// <summary>
        /// CheckRepository and MaintainRepository take the same O3ERepositoryCheckRequest type and
        /// both return a Guid; only the operation name tells them apart.
        /// </summary>
        Guid CheckRepository(
            O3ERepositoryCheckRequest request);

        Task<Guid> StartCheckRepository(
            O3ERepositoryCheckRequest request);

        Guid MaintainRepository(
            O3ERepositoryCheckRequest request);

        Task<Guid> StartMaintainRepository(
            O3ERepositoryCheckRequest request);

        /// <summary>
        /// The frozen state is written as a string value but read back as a bool by
        /// IsRepositoryFrozen.
        /// </summary>
        void SetRepositoryFrozen(
            string repositoryId,
            string value);

        Task StartSetRepositoryFrozen(
            string repositoryId,
            string value);

        /// <summary>
        /// IsSecurityKeyPassphraseValid takes the same repositoryId and passphrase pair and returns
        /// a bool.
        /// </summary>
        void SetRepositoryEncryptionPassphrase(
            string repositoryId,
            string passphrase);

        Task StartSetRepositoryEncryptionPassphrase(
            string repositoryId,
            string passphrase);

        bool IsRepositoryFrozen(
            string repositoryId);

        Task<bool> StartIsRepositoryFrozen(
            string repositoryId);

        CachedResponse<bool> CachedIsRepositoryFrozen(
            string repositoryId,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedIsRepositoryFrozen(
            string repositoryId,
            string knownETag);

        bool HasRecoveryPointsInRepository(
            string repositoryId,
            string agentId);

        Task<bool> StartHasRecoveryPointsInRepository(
            string repositoryId,
            string agentId);

        CachedResponse<bool> CachedHasRecoveryPointsInRepository(
            string repositoryId,
            string agentId,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedHasRecoveryPointsInRepository(
            string repositoryId,
            string agentId,
            string knownETag);

        /// <summary>
        /// Takes only credentials and no repository id, unlike the other repository reads here.
        /// </summary>
        O3ERepositoryStoredCoreInfoCollection GetStoredCoresInRepository(
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials);

        Task<O3ERepositoryStoredCoreInfoCollection> StartGetStoredCoresInRepository(
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials);

        /// <summary>
        /// coreIdToReplace, repositoryId and the request together select the repository to open and
        /// the core it replaces; like Delete, the call returns a Guid.
        /// </summary>
        Guid OpenExistingRepository(
            string coreIdToReplace,
            string repositoryId,
            OpenExistingO3ERepositoryRequest request);

        Task<Guid> StartOpenExistingRepository(
            string coreIdToReplace,
            string repositoryId,
            OpenExistingO3ERepositoryRequest request);

        /// <summary>
        /// Addressed by repositoryId plus snapshotName, and returns the shared O3EVersionInfo type
        /// from Replay.Common.
        /// </summary>
        Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo GetSnapshotVersionInfo(
            string repositoryId,
            string snapshotName);

        Task<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> StartGetSnapshotVersionInfo(
            string repositoryId,
            string snapshotName);

        CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo> CachedGetSnapshotVersionInfo(
            string repositoryId,
            string snapshotName,
            string knownETag);

        Task<CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EVersionInfo>> StartCachedGetSnapshotVersionInfo(
            string repositoryId,
            string snapshotName,
            string knownETag);

        bool IsSecurityKeyPassphraseValid(
            string repositoryId,
            string passphrase);

        Task<bool> StartIsSecurityKeyPassphraseValid(
            string repositoryId,
            string passphrase);

        /// <summary>
        /// In this Cached form the passphrase is sent together with knownETag.
        /// </summary>
        CachedResponse<bool> CachedIsSecurityKeyPassphraseValid(
            string repositoryId,
            string passphrase,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedIsSecurityKeyPassphraseValid(
            string repositoryId,
            string passphrase,
            string knownETag);

        /// <summary>
        /// Scoped to one repository; the server-level storage group names come from the server
        /// management client instead.
        /// </summary>
        O3ERepositoryStorageGroupInfoCollection GetRepositoryStorageGroupsInfo(
            string repositoryId);

        Task<O3ERepositoryStorageGroupInfoCollection> StartGetRepositoryStorageGroupsInfo(
            string repositoryId);

        CachedResponse<O3ERepositoryStorageGroupInfoCollection> CachedGetRepositoryStorageGroupsInfo(
            string repositoryId,
            string knownETag);

        Task<CachedResponse<O3ERepositoryStorageGroupInfoCollection>> StartCachedGetRepositoryStorageGroupsInfo(
            string repositoryId,
            string knownETag);
    }
}
