using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.AutoUpdate
{
    /// <summary>
    /// WCF web service for public cloud update service.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.None)]
    public interface IAutoUpdatePublicCloudService : ICloudService
    {
        /// <summary>
        /// Returns an update manifest based on specified arguments.
        /// </summary>
        /// <param name="coreId">Core id.</param>
        /// <param name="coreVersion">Core version.</param>
        /// <param name="productType">Product type (garnenor,free,foglight).</param>
        /// <param name="locale">Locale identifier.</param>
        [OperationContract]
        [WebGet(
            UriTemplate = "manifest/{coreId}/{coreVersion}/{productType}/{locale}")]
        UpdateManifest GetManifest(
            string coreId,
            string coreVersion,
            string productType,
            string locale);

        /// <summary>
        /// Returns an fixed issues manifest based on specified arguments.
        /// </summary>
        /// <param name="coreId">Core id.</param>
        /// <param name="coreVersion">Core version.</param>
        /// <param name="productType">Product type (garnenor,free,foglight).</param>
        /// <param name="locale">Locale identifier.</param>
        [OperationContract]
        [WebGet(
            UriTemplate = "fixedIssuesManifest/{coreId}/{coreVersion}/{productType}/{locale}")]
        UpdateFixedIssues GetFixedIssuesManifest(
            string coreId,
            string coreVersion,
            string productType,
            string locale);

        /// <summary>
        /// Returns an fixed issues manifest based on specified arguments.
        /// </summary>
        /// <param name="coreId">Core id.</param>
        /// <param name="coreVersion">Core version.</param>
        /// <param name="productType">Product type (garnenor,free,foglight).</param>
        /// <param name="locale">Locale identifier.</param>
        [OperationContract]
        [WebGet(
            UriTemplate = "fixedIssuesManifestInternational/{coreId}/{coreVersion}/{productType}/{locale}")]
        UpdateFixedIssues GetFixedIssuesManifestInternational(
            string coreId,
            string coreVersion,
            string productType,
            string locale);
    }
}
