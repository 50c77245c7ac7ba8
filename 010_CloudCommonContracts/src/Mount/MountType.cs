/*
 * Mount modes numbered 0 to 6 by position, with None at 0. ReadOnly, ReadOnlyWithPreviousWrites
 * and Writable each recur later as a FromCloud variant.
 */
using System.Runtime.Serialization;

namespace Cloud.Common.Contracts.Mount
{
	[DataContract(Namespace = "http://licenseportal.example/v7/2016/03")]
	public enum MountType
	{
		[EnumMember]
		None,

		[EnumMember]
		ReadOnly,

		[EnumMember]
		ReadOnlyWithPreviousWrites,

		[EnumMember]
		Writable,

		[EnumMember]
		ReadOnlyFromCloud,

		[EnumMember]
		WritableFromCloud,

		[EnumMember]
		ReadOnlyWithPreviousWritesFromCloud
	}
}
