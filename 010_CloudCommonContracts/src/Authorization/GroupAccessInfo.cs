using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Common;
using Cloud.Common.Contracts.LicensePortalBridge;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.Authorization
{
    /// <summary>
    /// Represents group and user information including user and group roles.
    /// </summary>
    [DataContract(Namespace = Constants.Namespace)]
    [KnownType(typeof(GroupInfoDetailed))]
    public class GroupAccessInfo
    {
        /// <summary>
        /// Group information.
        /// </summary>
        [DataMember]
        public GroupInfo GroupInfo { get; set; }

        /// <summary>
        /// Subgroups information from 1st level.
        /// </summary>
        [DataMember]
        public List<GroupAccessInfo> Subgroups { get; set; }

        /// <summary>
        /// Group roles.
        /// </summary>
        [DataMember]
        public List<RoleDescription> Roles { get; set; }

        /// <summary>
        /// User roles.
        /// </summary>
        [DataMember]
        public List<RoleDescription> CallerRoles { get; set; }

        /// <summary>
        /// Count of child subgroups (BlockSize).
        /// </summary>
        [DataMember]
        public int ClosestSubgroupsCount { get; set; }

        /// <summary>
        /// Flag indicates if the group is home group.
        /// </summary>
        [DataMember]
        public bool IsHomeGroup { get; set; }

        /// <summary>
        /// Group category.
        /// </summary>
        [DataMember]
        public GroupCategory GroupCategory { get; set; }
    }
}
