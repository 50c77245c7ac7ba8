using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Contains information which is required for assigning new roles to user
	/// </summary>
	[DataContract]
	public class UserRolesRequest
	{
		/// <summary>
		/// GUID of group where new roles should be assigned to user
		/// </summary>
		[DataMember]
		public Guid GroupId { get; set; }
	
		/// <summary>
		/// GUID of user for which new roles should be assigned
		/// </summary>
		[DataMember]
		public Guid UserId { get; set; }
		
		/// <summary>
		/// Contains collection of role GUIDs which should be assigned to user
		/// </summary>
		[DataMember]
		public IEnumerable<Guid> Roles { get; set; }
	}
}
