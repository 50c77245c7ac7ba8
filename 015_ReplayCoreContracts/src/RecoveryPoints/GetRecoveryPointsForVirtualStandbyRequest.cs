/*
 * Serializable request for one agent's recovery points for virtual standby; both fields travel as
 * plain strings.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
	[DataContract(Name = "getRecoveryPointsForVirtualStandbyRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class GetRecoveryPointsForVirtualStandbyRequest
	{
		[DataMember(Name = "agentId")]
		public string AgentId { get; set; }

		/// <summary>
		/// A single string, not a collection; this class does not fix how several names are joined.
		/// </summary>
		[DataMember(Name = "volumeNames")]
		public string VolumeNames { get; set; }
	}
}
