namespace Replay.Core.Contracts.Foglight
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// WCF contract interface for Foglight management.
    /// </summary>
    /// <seealso cref="IFoglightService"/>
    [ServiceContract(Namespace = Namespaces.ManagementService)]
    [ManagementService("foglight/")]
    [Description("WCF contract interface for Foglight management.")]
    public interface IFoglightManagement
    {
        /// <summary>
        /// Returns the service configuration.
        /// </summary>
        /// <returns>The configuration.</returns>
        [WebGet(UriTemplate = "settings")]
        [Description("Returns the service configuration.")]
        [FaultContract(typeof(ServerError))]
        FoglightConfiguration GetConfiguration();

        /// <summary>
        /// Sets the service configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        [WebInvoke(UriTemplate = "settings", Method = "PUT")]
        [Description("Sets the service configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetConfiguration(FoglightConfiguration configuration);
    }
}
