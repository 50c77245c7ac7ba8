using System.Runtime.Serialization;

using Replay.Core.Contracts.Diagnostics;

namespace Replay.Core.Contracts.Events.EventDefinitions.ServerLogs
{
	/// <summary> 
	/// Detailed information for server logs collection request related events
	/// </summary>
	[DataContract(Name = "collectServerLogsEventDetails", Namespace = "http://vendor.example/management/api/2010/05")]
	public class CollectServerLogsEventDetailsInfo : EventDetailsInfo
	{
	}

	/// <summary> 
	/// Detailed information for core service state related event details
	/// </summary>
	[DataContract(Name = "coreServiceStateDetails", Namespace = "http://vendor.example/management/api/2010/05")]
	public class CoreServiceStateDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Service state reported by a state change event; serialized under the name "state".
		/// </summary>
		[DataMember(Name = "state")]
		public ServiceState State { get; set; }
	}
}
