using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

using Cloud.Common.Contracts.DRaaSPlugin;

namespace Cloud.Common.Contracts.Common
{
    /// <summary>
    /// Root DRaaS service contract, provides certificate needed for connection.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(Namespace = Constants.DRaaSNamespace,
        ApplicationName = Constants.ServicesApplication,
        ListenerOptions = ListenerOptions.Http,
        AuthenticationMethods = AuthenticationMethods.None)]
    public interface ICertificateProvidingService : ICloudService
    {
        /// <summary>
        /// Gets DRaaS connection details.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "connectionDetails")]
        DRaaSConnectionInfo GetConnectionDetails();

        /// <summary>
        /// Authenticates by username and password.
        /// </summary>
        /// <param name="userNameHash">MD5 hash of username, base64 encoded.</param>
        /// <param name="passwordHash">MD5 hash of password, base64 encoded.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "userNamePasswordAuthentication")]
        [Description("Performs username/password authentication and returns full connection info in case of success. Username and password are accepted as base64 from MD5 hash, not actual values.")]
        DRaaSConnectionInfo PerformUserNamePasswordAuthentication(string userNameHash, string passwordHash);

        /// <summary>
        /// Reports a suspend error.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="propertyId">The property id.</param>
        /// <param name="addressToPost">The address to post.</param>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "suspendError?source={source}&propertyId={propertyId}&addressToPost={addressToPost}")]
        void SuspendError(string source, string propertyId, string addressToPost);
    }
}
