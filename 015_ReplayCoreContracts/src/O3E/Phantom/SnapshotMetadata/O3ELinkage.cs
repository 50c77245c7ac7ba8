/*
 * Data contract of the previous, next and rolled-back snapshot names that link a snapshot to its
 * neighbours, with a comparison of those names field by field.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata
{
	[DataContract(
		Name = "o3ePhantomLinkage",
		Namespace = "http://backupvendor.example/management/api/2010/05"
	)]
	public class O3ELinkage
	{
		[DataMember(Name = "previousSnapshotName", Order = 1)]
		public string PreviousSnapshotName { get; set; }

		[DataMember(Name = "nextSnapshotName", Order = 2)]
		public string NextSnapshotName { get; set; }

		[DataMember(Name = "rolledBackSnapshotName", Order = 4)]
		public string RolledBackSnapshotName { get; set; }

		/// <summary>
		/// A pair of names matches when both are null or empty, or when they are equal ignoring
		/// case. For example, null matches empty and "Snap1" matches "SNAP1". All three pairs must
		/// match. This is an overload, not an override, so Equals(object) still compares
		/// references.
		/// </summary>
		public bool Equals(O3ELinkage other)
		{
			// O3ELinkage defines no == operator, so this is a reference null check, and a null
			// other gives false.
			if (other != null)
			{
				if
					(
						((string.IsNullOrEmpty(PreviousSnapshotName) && string.IsNullOrEmpty(other.PreviousSnapshotName))
						|| string.Equals(PreviousSnapshotName, other.PreviousSnapshotName, StringComparison.OrdinalIgnoreCase))
					&&
						((string.IsNullOrEmpty(NextSnapshotName) && string.IsNullOrEmpty(other.NextSnapshotName))
						|| string.Equals(NextSnapshotName, other.NextSnapshotName, StringComparison.OrdinalIgnoreCase))
					&&
						((string.IsNullOrEmpty(RolledBackSnapshotName) && string.IsNullOrEmpty(other.RolledBackSnapshotName))
						|| string.Equals(RolledBackSnapshotName, other.RolledBackSnapshotName, StringComparison.OrdinalIgnoreCase))
				)
				return true;
			}

			return false;
		}
	}
}
