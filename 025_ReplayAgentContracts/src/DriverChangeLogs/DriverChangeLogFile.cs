/*
 * Data contract that names one change log file and carries its size as an unsigned 64-bit value.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.DriverChangeLogs
{
	[DataContract(Name = "driverChangeLogFile", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class DriverChangeLogFile
	{
		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "size")]
		public ulong Size { get; set; }
	}
}
