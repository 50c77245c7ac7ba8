using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
    /// <summary>
    /// WCF contract to obtain limited core info.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface ICoreInfoCloudService : ICloudService
    {
        /// <summary>
        /// Gets limited info for group and license.
        /// </summary>
        /// <param name="coreId">Core identifier.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "/core-info")]
        CoreGroupInformation GetInfoByCore(Guid coreId);
    }
}
