/*
 * Data contract holding three epoch counters and a Guid id. It serializes under the contract name
 * "hyperVvolumeDriverMetadata" and the lower-case member names in its attributes, not the C#
 * names.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// Contains information exposed by HyperV driver.
	/// </summary>
	[Serializable]
	[DataContract(Name = "hyperVvolumeDriverMetadata", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class HyperVDeviceDriverMetadata
	{
		[DataMember(Name = "epochNumber")]
		public uint EpochNumber { get; set; }

		[DataMember(Name = "previousEpochNumber")]
		public uint PreviousEpochNumber { get; set; }

		[DataMember(Name = "restoredEpochNumber")]
		public uint RestoredEpochNumber { get; set; }

		[DataMember(Name = "id")]
		public Guid Id { get; set; }
	}
}
