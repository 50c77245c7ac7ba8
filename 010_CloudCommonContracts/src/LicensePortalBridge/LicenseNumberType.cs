/*
 * Names the four kinds of license number, 0 to 3, under the same explicit XML namespace as the
 * service contracts.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	public enum LicenseNumberType
	{
		[EnumMember]
		Software = 0,

		[EnumMember]
		Appliance = 1,

		[EnumMember]
		Foglight = 2,

		[EnumMember]
		NphKey = 3
	}
}
