/*
 * Declares the client contract for managing O3E Phantom servers: listing and looking them up,
 * restarting their services, checking and changing credentials, creating or updating servers,
 * reading the plugin version and storage group and device names, and validating hosts. Depending
 * on the call, a server is addressed by serverId, by host name or by a full O3EServerConfiguration
 * from Replay.Common. Each operation other than ResetConnection has a blocking form and a
 * Start-prefixed Task form, and several reads also have ETag-keyed Cached forms that return
 * CachedResponse.
 */
namespace Replay.Core.Client
{
    using System;

    using Replay.Core.Contracts.O3E.Phantom;
    using Replay.Core.Contracts.O3E.Phantom.ServerManagement;

    using System.Threading.Tasks;

    using WCFClientBase;

    public interface IO3EPhantomServerManagementCoreClient
    {
        void ResetConnection();

        O3EServerSummaryInfoCollection GetO3EServersInfo();
        Task<O3EServerSummaryInfoCollection> StartGetO3EServersInfo();

        CachedResponse<O3EServerSummaryInfoCollection> CachedGetO3EServersInfo(
            string knownETag);

        Task<CachedResponse<O3EServerSummaryInfoCollection>> StartCachedGetO3EServersInfo(
            string knownETag);

        /// <summary>
        /// Lookup by serverId; FindO3EServerInfoByHostName below returns the same type keyed by
        /// host instead.
        /// </summary>
        O3EServerSummaryInfo GetO3EServerInfo(
            string serverId);

        Task<O3EServerSummaryInfo> StartGetO3EServerInfo(
            string serverId);

        O3EServerSummaryInfo FindO3EServerInfoByHostName(
            string host);

        Task<O3EServerSummaryInfo> StartFindO3EServerInfoByHostName(
            string host);

        /// <summary>
        /// Returns a Guid rather than void, so the caller gets an identifier for the restart.
        /// </summary>
        Guid RestartServices(
            string serverId);

        Task<Guid> StartRestartServices(
            string serverId);

        /// <summary>
        /// Checks the credentials carried inside a whole server configuration, while
        /// IsAdminCredentialsPresent asks only by serverId.
        /// </summary>
        bool IsCredentialsValid(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        Task<bool> StartIsCredentialsValid(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        bool IsAdminCredentialsPresent(
            string serverId);

        Task<bool> StartIsAdminCredentialsPresent(
            string serverId);

        CachedResponse<bool> CachedIsAdminCredentialsPresent(
            string serverId,
            string knownETag);

        Task<CachedResponse<bool>> StartCachedIsAdminCredentialsPresent(
            string serverId,
            string knownETag);

        void CreateOrUpdateServer(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        Task StartCreateOrUpdateServer(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Takes a full server configuration, while ChangeServerO3ECredentials below takes only
        /// O3ECredentials with no server id or host.
        /// </summary>
        void ChangeServerLoginCredentials(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        Task StartChangeServerLoginCredentials(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        void ChangeServerO3ECredentials(
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials);

        Task StartChangeServerO3ECredentials(
            Replay.Common.O3E.Phantom.Contracts.O3ECredentials credentials);

        Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo GetPluginVersion();

        Task<Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo> StartGetPluginVersion();

        CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo> CachedGetPluginVersion(
            string knownETag);

        Task<CachedResponse<Replay.Common.O3E.Phantom.Contracts.O3EPluginVersionInfo>> StartCachedGetPluginVersion(
            string knownETag);

        O3ENameCollection GetStorageGroupNames(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        Task<O3ENameCollection> StartGetStorageGroupNames(
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Needs a storageGroupName, which GetStorageGroupNames can supply for the same server
        /// configuration; both return O3ENameCollection.
        /// </summary>
        O3ENameCollection GetDeviceNames(
            string storageGroupName,
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        Task<O3ENameCollection> StartGetDeviceNames(
            string storageGroupName,
            Replay.Common.O3E.Phantom.Contracts.O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// ValidateRestrictions and CheckIfServerHasSavedCredentials are addressed by host name
        /// alone, with no serverId.
        /// </summary>
        void ValidateRestrictions(
            string host);

        Task StartValidateRestrictions(
            string host);

        bool CheckIfServerHasSavedCredentials(
            string host);

        Task<bool> StartCheckIfServerHasSavedCredentials(
            string host);
    }
}
