using System;
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	/// <summary>
	/// Provides basic user information
	/// </summary>
	[DataContract]
	public class LicenseUserInfo
	{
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
		/// Email address
		/// </summary>
		[DataMember]
		public string Email { get; set; }
		
		/// <summary>
		/// User GUID
		/// </summary>
		[DataMember]
		public Guid UserId { get; set; }
	}
}
