/*
 * Has the same names and values as Licensing.LicenseType but is a separate type, so values cross
 * between the two only by cast.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract]
	public enum LicenseTypeDefinition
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
