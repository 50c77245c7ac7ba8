using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Authorization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about LP group Role
	/// </summary>
	[DataContract]
	public class RoleInformation
	{
		/// <summary>
		/// Gets or sets the unique identifier.
		/// </summary>
		/// <value>
		/// The unique identifier.
		/// </value>
		[DataMember]
		public Guid Id { get; set; }
		
		/// <summary>
		/// Gets or sets the name of the role.
		/// </summary>
		/// <value>
		/// The name of the role.
		/// </value>
		[DataMember]
		public string Name { get; set; }
		
		/// <summary>
		/// Gets or sets the privilege description.
		/// </summary>
		/// <value>
		/// The privilege description.
		/// </value>
		[DataMember]
		public Dictionary<PrivilegeDefinition, string> PrivilegeDescription { get; set; }
		
		/// <summary>
		/// Gets or sets the user count.
		/// </summary>
		/// <value>
		/// The user count.
		/// </value>
		[DataMember]
		public int UserCount { get; set; }

		/// <summary>
		/// Group privileges which current login user has for role.
		/// </summary>
		[DataMember]
		public IEnumerable<PrivilegeDefinition> CurrentCallerPrivileges { get; set; }
	}
}
