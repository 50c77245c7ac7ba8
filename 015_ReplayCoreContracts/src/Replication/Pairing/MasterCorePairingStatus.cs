using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Pairing
{
	/// <summary>
	/// Represents information about pairing status between two instances of computers with replication management services.<br />
	///         The pairing status is relative to master core.<br /></summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "masterCorePairingStatus", Namespace = CoreServiceContractVersion.Namespace)]
	public class MasterCorePairingStatus : IEquatable<MasterCorePairingStatus>
	{
		/// <summary>
		/// Gets or sets the status.
		/// </summary>
		/// <value>The status.</value>
		[DataMember(Name = "pairingStatus")]
		public ReplicationPairingStatus Status { get; set; }

		/// <summary>
		/// A non-matching type is cast to null and falls into the null branch of
		/// Equals(MasterCorePairingStatus).
		/// </summary>
		public override bool Equals(object obj)
		{
			return Equals(obj as MasterCorePairingStatus);
		}

		public override int GetHashCode()
		{
			// Zero stands in for a null Status.
			return (this.Status != null ? this.Status.GetHashCode() : 0) * 397;
		}

		/// <summary>
		/// Against null this returns true when Status is null, so it is not symmetric with
		/// other.Equals(this). It returns true when both Status values are null.
		/// </summary>
		public bool Equals(MasterCorePairingStatus other)
		{
			if(other == null)
			{
				return (this.Status == null);
			}
			else
			{
				return (this.Status == null ? other.Status == null : this.Status.Equals(other.Status));
			}
		}
	}
}
