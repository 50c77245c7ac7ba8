using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Data needed to invite a user by email into a group with a given role.
	/// </summary>
	[DataContract]
	public class UserInvitationRequest
    {
		/// <summary>
		/// GUID of group to which user will be invited
		/// </summary>
		[DataMember]
		public Guid TargetGroupIdentifier { get; set; }
		
		/// <summary>
		/// First name
		/// </summary>
		[DataMember]
		public string FirstName { get; set; }
		
		/// <summary>
		/// Last name
		/// </summary>
		[DataMember]
		public string LastName { get; set; }
		
		/// <summary>
		/// Email address. Main identifier of user.
		/// </summary>
		[DataMember]
		public string Email { get; set; }
		
		/// <summary>
		/// GUID of role which will be assigned to user after
		/// successful invitation process
		/// </summary>
		[DataMember]
		public Guid RoleGuid { get; set; }
    }
}
