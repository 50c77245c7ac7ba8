using System;
using System.Runtime.Serialization;

using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.OnPremiseApps.RemoteCalls;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Contains user information required to perform remote calls on behalf of it.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public class UserInfo
    {
        /// <summary>
        /// User identifier.
        /// </summary>
        [DataMember]
        public Guid UserId { get; set; }

        /// <summary>
        /// Email address of user.
        /// </summary>
        [DataMember]
        public string Email { get; set; }
        
        /// <summary>
        /// Full name of user.
        /// </summary>
        [DataMember]
        public string FullName { get; set; }
    }
}
