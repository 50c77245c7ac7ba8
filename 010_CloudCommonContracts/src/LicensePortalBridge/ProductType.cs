/*
 * Identifies a product line with explicit values 0 to 13, with Unknown at 0. Because the numbers
 * are written out, a new member needs an unused value rather than relying on its position.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract]
	public enum ProductType
	{
		[EnumMember]
		Unknown = 0,
		[EnumMember]
		Software = 1,
		[EnumMember]
		Javelin = 2,
		[EnumMember]
		Brimstone = 3,
		[EnumMember]
		Essentials = 4,
		[EnumMember]
		SoftwareCapacity = 5,
		[EnumMember]
		DLVRTX = 6,
		[EnumMember]
		DL1300 = 7,
		[EnumMember]
		SoftwareMSP = 8,
		[EnumMember]
		RRVA = 9,
		[EnumMember]
		Foglight = 10,
		[EnumMember]
		VMOnly = 11,
		[EnumMember]
		FrontEndMSPCapacity = 12,
		[EnumMember]
		VMOnlyMSP = 13
	}
}
