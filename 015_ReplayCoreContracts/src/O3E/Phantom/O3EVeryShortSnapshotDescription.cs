/*
 * Data contract that names one volume snapshot by agent, driver volume, epoch, creation state and
 * name. It is also marked for storage in the R3PhantomMetadataCache database group, with Name as
 * the table key. Equality is by value: the typed Equals compares the first four members, the
 * object overload and the operators route to it, and GetHashCode mixes the same four members so
 * that equal items hash alike.
 */
using DatabaseClient.Contracts.Attributes;
using Replay.Common.O3E.Phantom.Contracts;
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom
{
	[DatabaseSerializable(DatabaseGroup = "R3PhantomMetadataCache")]
	[DataContract(
		Name = "o3ePhantomVeryShortSnapshotDescription",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3EVeryShortSnapshotDescription : IEquatable<O3EVeryShortSnapshotDescription>
	{
		[DataMember(Name = "agentId", Order = 1)]
		public Guid AgentId { get; set; }

		[DataMember(Name = "driverVolumeId", Order = 2)]
		public Guid DriverVolumeId { get; set; }

		[DataMember(Name = "epoch", Order = 3)]
		public uint Epoch { get; set; }

		[DataMember(Name = "creationState", Order = 4)]
		public O3EVolumeSnapshotCreationState CreationState { get; set; }

		[TableKey(KeyName = "SnapshotName")]
		[DataMember(Name = "name", Order = 5)]
		public string Name { get; set; }

		#region IEquatable<O3EVeryShortSnapshotDescription>
		/// <summary>
		/// Name is not compared, so two descriptions that differ only in name count as equal.
		/// </summary>
		public bool Equals(O3EVeryShortSnapshotDescription other)
		{
			return
				AgentId == other.AgentId &&
				DriverVolumeId == other.DriverVolumeId &&
				Epoch == other.Epoch &&
				CreationState == other.CreationState
			;
		}

		/// <summary>
		/// The as cast yields null for null or for any other type, and that gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			var info = obj as O3EVeryShortSnapshotDescription;

			return !ReferenceEquals(info, null) && Equals(info);
		}

		/// <summary>
		/// The four hashes and 397 are combined with XOR. XOR ignores order, so swapping the
		/// AgentId and DriverVolumeId values gives the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return
				397 ^
				AgentId.GetHashCode() ^
				DriverVolumeId.GetHashCode() ^
				Epoch.GetHashCode() ^
				CreationState.GetHashCode()
			;
		}

		/// <summary>
		/// Returns false when exactly one side is null and true when both are, so x == null is true
		/// for a null x.
		/// </summary>
		public static bool operator ==(O3EVeryShortSnapshotDescription left, O3EVeryShortSnapshotDescription right)
		{
			 if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
			 {
				 return ReferenceEquals(left, right);
			 }

			return left.Equals(right);
		}

		public static bool operator !=(O3EVeryShortSnapshotDescription left, O3EVeryShortSnapshotDescription right)
		{
			// With exactly one null operand this is true; with both null it is false.
			return !(left == right);
		}

		#endregion
	}
}
