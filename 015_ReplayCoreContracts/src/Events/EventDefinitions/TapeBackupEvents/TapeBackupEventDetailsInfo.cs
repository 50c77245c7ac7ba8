using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.TapeBackupEvents
{
	/// <summary> 
	/// Detailed information for tape backup events
	/// </summary>
	[DataContract(Name = "tapeBackupEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class TapeBackupEventDetailsInfo : EventDetailsInfo
	{
	}
}
