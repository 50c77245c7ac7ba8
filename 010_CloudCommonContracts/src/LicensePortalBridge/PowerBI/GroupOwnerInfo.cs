/*
 * Serializable name and email of one group owner, as listed in a group contact response.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.PowerBI
{
	[DataContract]
	public class GroupOwnerInfo
	{
		[DataMember]
		public string Email { get; set; }

		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string LastName { get; set; }
	}
}
