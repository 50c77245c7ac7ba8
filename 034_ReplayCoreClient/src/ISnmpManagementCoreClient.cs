namespace Replay.Core.Client
{
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using WCFClientBase;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.Snmp;
    using System.Threading.Tasks;  

    /// <summary>
    /// The SNMP Manager Core client.
    /// </summary>
    public interface ISnmpManagementCoreClient
    {

        /// <summary>
        /// Resets connection to SNMP management core service.
        /// Manual reset is required after communication exceptions like proplonged server delays, etc.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>SNMP management core service configuration <see cref="SnmpServiceConfiguration"/></returns>
        SnmpServiceConfiguration GetConfiguration();

        /// <summary>
        /// Starts the get configuration.
        /// </summary>
        /// <returns></returns>
        Task<SnmpServiceConfiguration> StartGetConfiguration();

        /// <summary>
        /// Gets the configuration or returns null result if cached data is not modified
        /// </summary>
        CachedResponse<SnmpServiceConfiguration> CachedGetConfiguration(string knownETag);

        /// <summary>
        /// Starts the cached get configuration.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<SnmpServiceConfiguration>> StartCachedGetConfiguration(string knownETag);

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void SetConfiguration(SnmpServiceConfiguration configuration);

        /// <summary>
        /// Starts the set configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        Task StartSetConfiguration(SnmpServiceConfiguration configuration);
    }
}
