namespace Replay.Core.Client
{
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using Replay.Core.Contracts.Synthetic;
    using WCFClientBase;
    using System.Threading.Tasks;

    /// <summary>
    /// The Synthetic Manager Core client.
    /// </summary>
    public interface ISyntheticManagementCoreClient
    {
        /// <summary>
        /// Resets the connection.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <returns>Synthetic management core service configuration.</returns>
        SyntheticConfiguration GetConfiguration();

        /// <summary>
        /// Starts the get configuration.
        /// </summary>
        /// <returns></returns>
        Task<SyntheticConfiguration> StartGetConfiguration();

        /// <summary>
        /// Gets the configuration or returns null result if cached data is not modified
        /// </summary>
        CachedResponse<SyntheticConfiguration> CachedGetConfiguration(string knownETag);

        /// <summary>
        /// Starts the cached get configuration.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<SyntheticConfiguration>> StartCachedGetConfiguration(string knownETag);

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        void SetConfiguration(SyntheticConfiguration configuration);

        /// <summary>
        /// Starts the set configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        Task StartSetConfiguration(SyntheticConfiguration configuration);

        /// <summary>
        /// Determines whether synthetic client is protected for the specified agent id.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>
        ///   true if synthetic client is protected for the specified agent id; otherwise, false.
        /// </returns>
        bool IsEnabledSynthetic(string agentId);

        /// <summary>
        /// Starts the is enabled synthetic.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<bool> StartIsEnabledSynthetic(string agentId);

        /// <summary>
        /// Enables the synthetic client protection.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        void EnableSynthetic(string agentId);

        /// <summary>
        /// Starts the enable synthetic.
        /// </summary>
        /// <param name="agentId">Then agent id.</param>
        /// <returns></returns>
        Task StartEnableSynthetic(string agentId);

        /// <summary>
        /// Disables the synthetic client protection.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        void DisableSynthetic(string agentId);

        /// <summary>
        /// Starts the disable synthetic.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task StartDisableSynthetic(string agentId);

    }
}
