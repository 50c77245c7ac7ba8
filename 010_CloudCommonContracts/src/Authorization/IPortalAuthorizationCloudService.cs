using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// WCF web service contract for portal authorization service.
    /// </summary>
    [ServiceContract(Namespace = Constants.Namespace)]
    [CloudServiceContract(
        Namespace = Constants.SaaSNamespace,
        AuthenticationMethods = AuthenticationMethods.CertificateAuthentication)]
    public interface IPortalAuthorizationCloudService : ICloudService
    {
        /// <summary>
        /// Gets user access info.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/get-user-access-info")]
        UserAccessInfo GetUserAccessInfo(Guid userId, bool includeSubgroups, Guid callerId);

        /// <summary>
        /// Checks whether user has required privilege to access group.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/has-group-privilege")]
        bool HasGroupPrivilege(Guid userId,
            Guid groupIdentifier,
            PrivilegeDefinition privilege);

        /// <summary>
        /// Gets list of privileges user have to access group.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/group-privileges")]
        IEnumerable<PrivilegeDefinition> GetGroupPrivileges(Guid userId, Guid groupIdentifier);

        /// <summary>
        /// Updates username.
        /// </summary>
        /// <param name="dibUserId">DiB username.</param>
        /// <param name="username">Registered username.</param>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/username-update")]
        void UpdateUsername(Guid dibUserId, string username);

        /// <summary>
        /// Updates first name and last name.
        /// </summary>
        /// <param name="userId">DiB username.</param>
        /// <param name="firstName">First name.</param>
        /// <param name="lastName">Last name.</param>
        [OperationContract]
        [WebInvoke(Method = "POST",
            UriTemplate = "/first-last-names-update")]
        void UpdateFirstLastNames(Guid userId, string firstName, string lastName);

        /// <summary>Forces empty Trace call. For testing only.</summary>
        /// <param name="data">Data param.</param>
        [OperationContract, WebInvoke(Method = "GET", UriTemplate = "/trace/{data}")]
        int Trace(string data);
    }
}
