namespace Replay.Core.Client
{
    using Replay.Common.Contracts.Exceptions;
    using System.Threading.Tasks;
    using WCFClientBase;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// Client to service host management core 
    /// </summary>
    public interface IServiceHostManagementCoreClient
    {
        /// <summary>
        /// Resets connection to service host management core
        /// </summary>
        void ResetConnection();

        #region Host API

        /// <summary>
        /// Gets API configuration of All services with-in ConfigurationServices installer Windows service
        /// </summary>
        /// <returns> <see cref="ServiceHostConfiguration"/></returns>
        ServiceHostConfiguration GetConfiguration();

        /// <summary>
        /// Starts the get configuration.
        /// </summary>
        /// <returns></returns>
        Task<ServiceHostConfiguration> StartGetConfiguration();

        /// <summary>
        /// Gets client configuration of All services within ConfigurationServices installer Windows service or 
        /// returns null if cached configuration is not modified 
        /// </summary>
        CachedResponse<ServiceHostConfiguration> CachedGetConfiguration(string knownETag);

        /// <summary>
        /// Starts the cached get configuration.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<ServiceHostConfiguration>> StartCachedGetConfiguration(string knownETag);

        /// <summary>
        /// Sets  configuration of All services within ConfigurationServices installer Windows service
        /// </summary>
        /// <param name="config"></param>
        void SetConfiguration(ServiceHostConfiguration config);

        /// <summary>
        /// Starts the set configuration.
        /// </summary>
        /// <param name="config">The configuration.</param>
        /// <returns></returns>
        Task StartSetConfiguration(ServiceHostConfiguration config);

        /// <summary>
        /// Sends a ping message to the service host.
        /// </summary>
        void VerifyConnection();

        /// <summary>
        /// Starts the verify connection.
        /// </summary>
        /// <returns></returns>
        Task StartVerifyConnection();

        /// <summary>
        /// Requests the service host to restart itself, two-way communication
        /// </summary>
        void Restart();

        /// <summary>
        /// Requests the service host to restart itself, one-way communication
        /// </summary>
        void RestartOneWay();


        /// <summary>
        /// Gets the version information for the service and its API.
        /// </summary>
        ApiVersionInfo GetApiVersionInfo();

        /// <summary>
        /// Starts the get API version information.
        /// </summary>
        /// <returns></returns>
        Task<ApiVersionInfo> StartGetApiVersionInfo();

        /// <summary>
        /// Gets the version information for the service and its API.
        /// </summary>
        CachedResponse<ApiVersionInfo> CachedGetApiVersionInfo(string knownETag);

        /// <summary>
        /// Starts the cached get API version information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<ApiVersionInfo>> StartCachedGetApiVersionInfo(string knownETag);
        #endregion // Host API
    }
}
