using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.FeatureToggles
{
    /// <summary>
    /// WCF contract for feature toggles service.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IFeatureTogglesCloudService : ICloudService
    {
        /// <summary>
        /// Obtains list of core feature toggles.
        /// </summary>
        /// <param name="coreId">Core identifier.</param>
        [OperationContract, WebGet(UriTemplate = "/feature-toggles/{coreId}")]
        FeatureTogglesDictionary GetCoreFeatureToggles(string coreId);

        /// <summary>
        /// Obtains list of group feature toggles.
        /// </summary>
        /// <param name="portalIdentifier">Home group identifier.</param>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "/feature-toggles/group")]
        FeatureTogglesDictionary GetFeatureTogglesForGroup(Guid portalIdentifier);

        /// <summary>
        /// Gets feature toggles for user.
        /// </summary>
        /// <param name="userId">User identifier.</param>
        /// <returns>User feature toggles per group.</returns>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "/feature-toggle/user")]
        Dictionary<Guid, FeatureTogglesDictionary> GetUserFeatureToggles(Guid userId);

        /// <summary>
        /// Gets feature toggles for group of user.
        /// </summary>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="userId">User identifier.</param>
        /// <returns>Feature toggles for group of user.</returns>
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "/feature-toggle/user-group")]
        FeatureTogglesDictionary GetUserGroupFeatureToggles(string groupId, Guid userId);
    }
}
