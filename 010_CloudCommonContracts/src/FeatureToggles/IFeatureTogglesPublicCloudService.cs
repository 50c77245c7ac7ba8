using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.FeatureToggles
{
    /// <summary>
    /// WCF contract for public feature toggles service.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IFeatureTogglesPublicCloudService : ICloudService
    {
        /// <summary>
        /// Obtains list of public feature toggles.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "/feature-toggles")]
        FeatureTogglesDictionary GetFeatureToggles();
    }
}
