using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
	/// <summary>
	/// Represents replication pairing request configuration.
	/// </summary>
	[Serializable]
	[DataContract(Name = "replicationPairingRequestConfiguration", Namespace = CoreServiceContractVersion.Namespace)]
	public class ReplicationPairingRequestConfiguration
	{
		/// <summary>
		/// Gets or sets the state of the request.
		/// </summary>
		/// <value>The state of the request.</value>
		[DataMember(Name = "requestState")]
		public ReplicationPairingState RequestState { get; set; }

		/// <summary>
		/// Gets or sets the paired core id.
		/// </summary>
		/// <value>The id.</value>
		[DataMember(Name = "id")]
		public Guid Id { get; set; }
	}
}
