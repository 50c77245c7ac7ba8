using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

using Replay.Common.Contracts;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Core.Contracts.O3E.Phantom.O3EServiceDeployment;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.O3E.Phantom.ServerManagement
{
    /// <summary>
    /// Interface implemented by the O3E server management, which handles operations related to O3E server.
    /// </summary>
    [ServiceContract(Namespace = @"http://vendor.example/management/api/2010/05")]
    [ManagementService("o3ePhantomServerManagement/")]
    [Description("Interface implemented by the O3E server management, which handles operations related to O3E server.")]
    public interface IO3EPhantomServerManagement
    {
        /// <summary>
        /// Retrieves the current information about avaliable repository servers
        /// </summary>
        /// <returns>A collection of O3EServerConnectionInfo structures representing current repository servers.</returns>
        [WebGet(UriTemplate = "servers")]
        [Description("Retrieves the current information about avaliable repository servers")]
        [FaultContract(typeof(ServerError))]
        O3EServerSummaryInfoCollection GetO3EServersInfo();

        /// <summary>
        /// Retrieves the current information about repository server with specified id
        /// </summary>
        /// <param name="serverId">Id of the repository server.</param>
        /// <returns>An O3EServerInfo structure representing the configuration data of the server.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getServer/{serverId}")]
        [Description("Retrieves the current information about repository server with specified id")]
        [FaultContract(typeof(ServerError))]
        O3EServerSummaryInfo GetO3EServerInfo(string serverId);

        /// <summary>
        /// Retrieves the current information about repository server on specified host
        /// </summary>
        /// <param name="host">Host name of the repository server.</param>
        /// <returns>An O3EServerInfo structure representing the configuration data of the server or null if there's no server on this host.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "findServer/{host}")]
        [Description("Retrieves the current information about repository server on specified host")]
        [FaultContract(typeof(ServerError))]
        O3EServerSummaryInfo FindO3EServerInfoByHostName(string host);

        /// <summary>
        /// Start restart RDS server job and return job id
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "restartServices/{serverId}")]
        [Description("Start restart RDS server job and return job id")]
        [FaultContract(typeof(ServerError))]
        Guid RestartServices(string serverId);

        /// <summary>
        /// Checks if specified credentials has administrator privileges on repository server host
        /// </summary>
        /// <param name="serverConfiguration">Server configuration to check</param>
        /// <returns>true if this is administrator account, false otherwise.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "isCredentialsValid")]
        [Description("Checks if specified credentials has administrator privileges on repository server host")]
        [FaultContract(typeof(ServerError))]
        bool IsCredentialsValid(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Checks if administrator credentials present for specified host
        /// </summary>
        /// <param name="serverId">ID of the O3EServer to check</param>
        /// <returns>true if valid administrative credentials are supplied for the host.</returns>
        [WebGet(UriTemplate = "isAdminCredentialsPresent/{serverId}")]
        [Description("Checks if administrator credentials present for specified host")]
        [FaultContract(typeof(ServerError))]
        bool IsAdminCredentialsPresent(string serverId);

        /// <summary>
        /// Creates new server configuration, or updates existing one
        /// </summary>
        /// <param name="serverConfiguration">Server configuration</param>
        [WebInvoke(Method = "POST", UriTemplate = "configureServer")]
        [Description("Creates new server configuration, or updates existing one")]
        [FaultContract(typeof(ServerError))]
        void CreateOrUpdateServer(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Changes server login credentials for existing server only
        /// </summary>
        /// <param name="serverConfiguration">Modified configuration to store</param>
        [WebInvoke(Method = "POST", UriTemplate = "changeCredentials")]
        [Description("Changes server login credentials for existing server only")]
        [FaultContract(typeof(ServerError))]
        void ChangeServerLoginCredentials(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Changes server o3e credentials for existing server only
        /// </summary>
        /// <param name="credentials">Modified configuration to store</param>
        [WebInvoke(Method = "POST", UriTemplate = "changeO3ECredentials")]
        [Description("Changes server o3e credentials for existing server only")]
        [FaultContract(typeof(ServerError))]
        void ChangeServerO3ECredentials(O3ECredentials credentials);

        /// <summary>
        /// Retrieves the current plugin version
        /// </summary>
        /// <returns>O3E plugin version info.</returns>
        [WebGet(UriTemplate = "pluginVersion")]
        [Description("Retrieves the current plugin version")]
        [FaultContract(typeof(ServerError))]
        O3EPluginVersionInfo GetPluginVersion();

        /// <summary>
        /// Gets list of server storage groups
        /// </summary>
        /// <param name="serverConfiguration">Server configuration</param>
        /// <returns>Collection of storage names</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getStorageGroupNames")]
        [Description("Gets list of server storage groups")]
        [FaultContract(typeof(ServerError))]
        O3ENameCollection GetStorageGroupNames(O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Gets list of server devices
        /// </summary>
        /// <param name="storageGroupName">Name of a storage group</param>
        /// <param name="serverConfiguration">Server configuration</param>
        /// <returns>Collection of device names</returns>
        [WebInvoke(Method = "POST", UriTemplate = "getDeviceNames/{storageGroupName}")]
        [Description("Gets list of server devices")]
        [FaultContract(typeof(ServerError))]
        O3ENameCollection GetDeviceNames(string storageGroupName, O3EServerConfiguration serverConfiguration);

        /// <summary>
        /// Validates known restictions and throws in case of an issue
        /// </summary>
        /// <param name="host">Server hostname</param>
        [WebInvoke(Method = "POST", UriTemplate = "validateRestrictions/{host}")]
        [Description("Validates known restictions and throws in case of an issue")]
        [FaultContract(typeof(ServerError))]
        void ValidateRestrictions(string host);

        /// <summary>
        /// Checks if server exists on core and has valid credentials.
        /// </summary>
        /// <param name="host">Server hostname</param>
        /// <returns>true, if server has already been configured and valid credentials are saved otherwise false.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "repostate/{host}")]
        [Description("Checks if server exists on core and has valid credentials.")]
        [FaultContract(typeof(ServerError))]
        bool CheckIfServerHasSavedCredentials(string host);
    }
}
