using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Replication duration
	/// </summary>
	[Serializable]
	[DataContract(Name = "replicationDuration", Namespace = ApiNamespace.Namespace)]
	public class ReplicationDuration
	{
		/// <summary>
		/// Replication start time
		/// </summary>
		[Display(Name = "StartTime", ResourceType = typeof(CoreContractsLocalization))]
		[DataMember(Name = "startTime")]
		public DateTime StartTime { get; set; }

		/// <summary>
		/// Replication end time
		/// </summary>
		[Display(Name = "EndTime", ResourceType = typeof(CoreContractsLocalization))]
		[DataMember(Name = "endTime")]
		public DateTime EndTime { get; set; }

		#region Equals

		/// <summary>
		/// Checks equality of this object to another
		/// </summary>
		/// <param name="obj">Other object to check for equality</param>
		/// <returns>True if objects are equal, false otherwise</returns>
		public override bool Equals(object obj)
		{
			// This uses the overloaded ==, so a null argument or an argument of another type
			// compares as unequal.
			return this == obj as ReplicationDuration;
		}

		/// <summary>
		/// Hash code generator override
		/// </summary>
		/// <returns>Hash code as defined below</returns>
		/// <seealso cref="M:object.GetHashCode()"/>
		/// <filterpriority>1</filterpriority>
		public override int GetHashCode()
		{
			// Swapping the two times gives the same hash, for example start 10:00 with end 12:00
			// and start 12:00 with end 10:00. Such pairs are still unequal, so this only adds
			// collisions.
			return StartTime.GetHashCode() ^ EndTime.GetHashCode();
		}

		/// <summary>
		/// Overloading = operator to compare 2 objects with the same content
		/// </summary>
		/// <param name="left">Left side to check for equality</param>
		/// <param name="right">Right side to check for equality</param>
		/// <returns>True if objects are equal, false otherwise</returns>
		public static bool operator ==(ReplicationDuration left, ReplicationDuration right)
		{
			// ReferenceEquals is used instead of == because == would call this operator again and
			// recurse without end.
			if (ReferenceEquals(left, right))
			{
				return true;
			}

			// Only one side can be null here, because the case where both are null is already
			// handled above; a null never equals a non-null duration.
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
			{
				return false;
			}

			// Two durations are equal when both DateTime values match. DateTime equality compares
			// ticks only and ignores Kind, so a UTC and a local value with the same ticks count as
			// equal.
			return left.StartTime == right.StartTime && left.EndTime == right.EndTime;
		}

		/// <summary>
		/// Overloading != operator to check for inequality
		/// </summary>
		/// <param name="left">Left side to check for inequality</param>
		/// <param name="right">Right side to check for inequality</param>
		/// <returns>True if not equal and false if they are equal</returns>
		public static bool operator !=(ReplicationDuration left, ReplicationDuration right)
		{
			return !(left == right);
		}

		#endregion
	}
}
