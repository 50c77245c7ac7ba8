using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents group-related user information
	/// </summary>
	[DataContract]
	public class UserGroupRoles
	{
		/// <summary>
		/// Gets or sets the roles.
		/// </summary>
		/// <value>
		/// The roles.
		/// </value>
		[DataMember]
		public IEnumerable<Guid> Roles { get; set; }
		
		/// <summary>
		/// Gets or sets the group identifier.
		/// </summary>
		/// <value>
		/// The group identifier.
		/// </value>
		[DataMember]
		public Guid GroupIdentifier { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the group.
		/// </summary>
		/// <value>
		/// The name of the group.
		/// </value>
		[DataMember]
		public string GroupName { get; set; }
	}
}
