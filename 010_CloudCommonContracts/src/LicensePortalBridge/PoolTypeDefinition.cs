/*
 * Names pool kinds with explicit values 0 to 5, with Unknown at 0, so reordering the members keeps
 * their numbers.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.LicensePortalBridge
{
	[DataContract]
	public enum PoolTypeDefinition
	{
		[EnumMember]
		Unknown = 0,

		[EnumMember]
		Mixed = 1,

		[EnumMember]
		Virtual = 2,

		[EnumMember]
		Physical = 3,

		[EnumMember]
		Capacity = 4,

		[EnumMember]
		VirtualMachine = 5
	}
}
