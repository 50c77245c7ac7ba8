/*
 * A Hyper-V snapshot response that adds a warning and a consistency flag to the base response,
 * plus a ReplayException subtype for VSS failures.
 */
using System;
using System.Runtime.Serialization;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Transfer
{
	[DataContract(Name = "takeSnapshotHyperVResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class TakeSnapshotHyperVResponse : TakeSnapshotResponse
	{
		/// <summary>
		/// Copies only the snapshot set id and the volume snapshots value from the base response.
		/// IsConsistent starts false and WarningException starts null.
		/// </summary>
		public TakeSnapshotHyperVResponse(TakeSnapshotResponse baseResponse)
		{
			this.SnapshotSetId = baseResponse.SnapshotSetId;
			this.VolumeSnapshots = baseResponse.VolumeSnapshots;
		}

		[DataMember(Name = "warningException")]
		public ServerError WarningException { get; set; }

		[DataMember(Name = "isConsistent")]
		public bool IsConsistent { get; set; }
	}

	/// <summary>
	/// Exception with the usual four constructors. The protected constructor lets [Serializable]
	/// deserialization rebuild it.
	/// </summary>
	[Serializable]
	public class HyperVVssFailedException : ReplayException
	{
		public HyperVVssFailedException(string message)
			: base(message)
		{ }

		public HyperVVssFailedException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		public HyperVVssFailedException()
		{ }

		protected HyperVVssFailedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{ }
	}

}
