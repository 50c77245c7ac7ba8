using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Authorization;
using Cloud.Common.Contracts.LicensePortalBridge.Licensing;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information about LP group including extended information
	/// - user count
	/// - subgroups count
	/// - group privileges for current user
	/// </summary>
	[DataContract]
	public class ExtendedGroupInfo
	{
		/// <summary>
		/// Common group information
		/// </summary>
		[DataMember]
		public GroupInfo GroupInfo { get; set; }

		/// <summary>
		/// Group type - defines which group type (commercial or other)
		/// this LP group was originally created as
		/// </summary>
		[DataMember]
		public GroupTypeDefinition GroupType { get; set; }

		/// <summary>
		/// Type of group license
		/// </summary>
		[DataMember]
		public LicenseTypeDefinition LicenseType { get; set; }

		/// <summary>
		/// License expiration date (maintenance expiration)
		/// </summary>
		[DataMember]
		public DateTime? ExpirationDate { get; set; }

		/// <summary>
		/// Users count assigned directly to this group (not recursively into subgroups)
		/// </summary>
		[DataMember]
		public int UserCount { get; set; }

		/// <summary>
		/// Subgroup count of closest subgroups (level 1 subgroups)
		/// </summary>
		[DataMember]
		public int ClosestSubgroupsCount { get; set; }

		/// <summary>
		/// Group privileges which current login user has for this group.
		/// Privileges can be directly assigned to this group or inherited from parent groups.
		/// </summary>
		[DataMember]
		public IEnumerable<PrivilegeDefinition> CurrentCallerPrivileges { get; set; }
        /// <summary>
        /// Marks whether this group is the caller's home group.
        /// </summary>
        [DataMember]
        public bool IsHomeGroup { get; set; }        
		/// <summary>
		/// Fully qualified so the type resolves to the Licensing GroupCategory.
		/// </summary>
		[DataMember]
		public Cloud.Common.Contracts.LicensePortalBridge.Licensing.GroupCategory GroupCategory { get; set; }
	}
}
