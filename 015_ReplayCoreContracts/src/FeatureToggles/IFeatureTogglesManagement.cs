namespace Replay.Core.Contracts.FeatureToggles
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    ///     Exposes the feature toggles management API.
    /// </summary>
    [ServiceContract(Namespace = Namespaces.ManagementService)]
    [ManagementService("featureToggles/")]
    [Description("Exposes the feature toggles management API.")]
    public interface IFeatureTogglesManagement : IManagementService
    {
        /// <summary>
        /// Get feature toggle value by name.
        /// </summary>
        /// <param name="featureName">Feature name</param>
        /// <returns>Value of the feature toggle</returns>
        [WebInvoke(UriTemplate = "getFeatureToggle", Method = "POST")]
        [Description("Get feature toggle value by name.")]
        [FaultContract(typeof(ServerError))]
        string GetFeatureToggle(string featureName);
    }
}
