/*
 * Matches LicenseTypeDefinition member for member, 0 to 3. Undefined, at 0, is what an unset field
 * holds.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge.Licensing
{
	[DataContract]
	public enum LicenseType
	{
		[EnumMember]
		Undefined = 0,

		[EnumMember]
		Subscription = 1,

		[EnumMember]
		Enterprise = 2,

		[EnumMember]
		Trial = 3
	}
}
