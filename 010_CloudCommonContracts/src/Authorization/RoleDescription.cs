using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;
namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Represents group and user roles information.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    public class RoleDescription
    {
        /// <summary>
        /// Guid of role.
        /// </summary>
        [DataMember]
        public Guid RoleGuid { get; set; }

        /// <summary>
        /// Name of role.
        /// </summary>
        [DataMember]
        public string RoleName { get; set; }
        
        /// <summary>
        /// Scope of role.
        /// </summary>
        [DataMember]
        public RoleScopeDefinition RoleScopeDefinition { get; set; }

        /// <summary>
        /// List of privileges.
        /// </summary>
        [DataMember]
        public IEnumerable<PrivilegeDefinition> Privileges { get; set; }
    }
}
