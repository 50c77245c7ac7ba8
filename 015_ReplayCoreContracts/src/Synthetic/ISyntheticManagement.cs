namespace Replay.Core.Contracts.Synthetic
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Provides the ability to get and set Synthetic configuration information</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("synthetic/")]
    [Description("WCF contract interface for Synthetic management.")]
    public interface ISyntheticManagement
    {
        /// <summary>Gets the configuration of the Synthetic service.</summary>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        /// <returns>The Synthetic service configuration.</returns>
        [WebGet(UriTemplate = "settings")]
        [Description("Returns the service configuration.")]
        [FaultContract(typeof(ServerError))]
        SyntheticConfiguration GetConfiguration();

        /// <summary>Updates the configuration of the synthetic service.</summary>
        /// <param name="configuration">The service configuration to set.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "settings", Method = "PUT")]
        [Description("Sets the service configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetConfiguration(SyntheticConfiguration configuration);

        /// <summary>Checks whether the synthetic full is enabled for the agent</summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(UriTemplate = "{agentId}/isenabled", Method = "POST")]
        [Description("Sets the service configuration.")]
        [FaultContract(typeof(ServerError))]
        bool IsEnabledSynthetic(string agentId);

        /// <summary>Sets the synthetic full enabled for the agent</summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(UriTemplate = "{agentId}/enable", Method = "PUT")]
        [Description("Sets the service configuration.")]
        [FaultContract(typeof(ServerError))]
        void EnableSynthetic(string agentId);

        /// <summary>Sets the synthetic full disabled for the agent</summary>
        /// <param name="agentId">Agent id</param>
        [WebInvoke(UriTemplate = "{agentId}/disable", Method = "PUT")]
        [Description("Sets the service configuration.")]
        [FaultContract(typeof(ServerError))]
        void DisableSynthetic(string agentId);
    }
}
