using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cloud.Common.Contracts.Authorization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Represents information about LP user
	/// </summary>
	[DataContract]
	public class UserInformation
	{
		/// <summary>
		/// Gets or sets the user identifier.
		/// </summary>
		/// <value>
		/// The user identifier.
		/// </value>
		[DataMember]
		public Guid UserId { get; set; }
		
		/// <summary>
		/// Gets or sets the full name of the user.
		/// </summary>
		/// <value>
		/// The full name of the user.
		/// </value>
		[DataMember]
		public string FullName { get; set; }
		
		/// <summary>
		/// Gets or sets the email address.
		/// </summary>
		/// <value>
		/// The email address.
		/// </value>
		[DataMember]
		public string Email { get; set; }
		
		/// <summary>
		/// Gets or sets the last activity date.
		/// </summary>
		/// <value>
		/// The last activity.
		/// </value>
		[DataMember]
		public DateTime? LastActivity { get; set; }
		
		/// <summary>
		/// Gets or sets the user roles on which current login user has access to retrieve information
		/// </summary>
		/// <value>
		/// The user roles.
		/// </value>
		[DataMember]
		public IEnumerable<UserGroupRoles> UserGroupsRoles { get; set; }
		
		/// <summary>
		/// Gets or sets the current caller privileges.
		/// </summary>
		/// <value>
		/// The current caller privileges.
		/// </value>
		[DataMember]
		public IEnumerable<PrivilegeDefinition> CurrentCallerPrivileges { get; set; }
		
		/// <summary>
		/// Gets or sets the username (username is written in email address format).
		/// </summary>
		/// <value>
		/// The username.
		/// </value>
		[DataMember]
		public string Username { get; set; }
		
		/// <summary>
		/// Gets or sets the first name.
		/// </summary>
		/// <value>
		/// The first name.
		/// </value>
		[DataMember]
		public string FirstName { get; set; }
		
		/// <summary>
		/// Gets or sets the last name.
		/// </summary>
		/// <value>
		/// The last name.
		/// </value>
		[DataMember]
		public string LastName { get; set; }
	}
}
