/*
 * Data contract carrying a single driver name, serialized as driverName;
 * IncompatibleDriverCollection serializes a list of these items.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Transfer
{
	/// <summary>
	/// Describes incompatible driver information
	/// </summary>
	[DataContract(Name = "incompatibleDriverInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class IncompatibleDriverInfo
	{
		[DataMember(Name = "driverName")]
		public string DriverName { get; set; }
	}
}
