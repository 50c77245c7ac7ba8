using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Represents user access information.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public class UserAccessInfo
    {
        /// <summary>
        /// User identifier.
        /// </summary>
        [DataMember]
        public Guid UserId { get; set; }

        /// <summary>
        /// User email.
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// First name.
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Last name.
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Group access information.
        /// </summary>
        [DataMember]
        public List<GroupAccessInfo> GroupAccessInfos { get; set; }

        /// <summary>
        /// Global role.
        /// </summary>
        [DataMember]
        public RoleDescription GlobalRoleDescription { get; set; }
        
        /// <summary>
        /// Username.
        /// </summary>
        [DataMember]
        public string Username { get; set; }
    }
}
