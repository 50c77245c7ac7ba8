/*
 * Equality comparer for ReplicationPairingStatus, exposed as one lazily created shared instance.
 * It settles nulls and reference identity itself and otherwise defers to the type's own
 * field-by-field Equals and GetHashCode.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Replication.Pairing
{
	public class ReplicationPairingStatusEqualityComparer : IEqualityComparer<ReplicationPairingStatus>
	{
		private static readonly Lazy<ReplicationPairingStatusEqualityComparer> Comparer =
			new Lazy<ReplicationPairingStatusEqualityComparer>(() => new ReplicationPairingStatusEqualityComparer());

		/// <summary>
		///   Gets or sets the thread safe instance.
		/// </summary>
		public static ReplicationPairingStatusEqualityComparer Instance
		{
			get { return Comparer.Value; }
		}

		public bool Equals(ReplicationPairingStatus x, ReplicationPairingStatus y)
		{
			// A null x equals only a null y. When y is null and x is not, the call reaches
			// x.Equals, which returns false.
			if (x == null)
			{
				return (y == null);
			}

			if (ReferenceEquals(x, y))
			{
				return true;
			}

			return x.Equals(y);
		}

		public int GetHashCode(ReplicationPairingStatus obj)
		{
			return obj.GetHashCode();
		}
	}
}
