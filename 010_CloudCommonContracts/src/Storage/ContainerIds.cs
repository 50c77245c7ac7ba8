/*
 * Defines the identifiers of a cloud recovery point (core, agent, timestamp) and of a volume image
 * (core, agent, volume, epoch). It also defines collection types that serialize lists of them
 * under fixed XML element names. Both ids compare by value, hash by XOR of their fields and
 * round-trip through pipe-separated text via ToString and FromString. They also build the replay
 * key strings that their EqualToReplay methods compare against.
 */
namespace Cloud.Common.Contracts.Storage {
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Runtime.Serialization;
	using System.Xml.Serialization;

	/// <summary>
	/// Name and ItemName fix the XML element names, so renaming the class does not change the wire
	/// format.
	/// </summary>
	[Serializable]
	[CollectionDataContract(
		Name = "cloudRecoveryPointIds",
		ItemName = "cloudRecoveryPointId",
		Namespace = ContractNamespaces.LrsWebService20100501Xml)]
	public class CloudRecoveryPointIdsCollection : System.Collections.ObjectModel.Collection<RecoveryPointId> {
		public CloudRecoveryPointIdsCollection() {
		}

		/// <summary>
		/// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to
		/// either are seen in both.
		/// </summary>
		public CloudRecoveryPointIdsCollection(IList<RecoveryPointId> recoveryPointIds)
			: base(recoveryPointIds) {
		}

		/// <summary>
		/// Copies the items, so later changes to the source sequence are not seen here.
		/// </summary>
		public CloudRecoveryPointIdsCollection(IEnumerable<RecoveryPointId> recoveryPointIds) {
			foreach (var recoveryPointId in recoveryPointIds) {
				Add(recoveryPointId);
			}
		}
	}

	[Serializable]
	[CollectionDataContract(
		Name = "cloudVolumeImageIds",
		ItemName = "cloudVolumeImageId",
		Namespace = ContractNamespaces.LrsWebService20100501Xml)]
	public class CloudVolumeImageIdsCollection : System.Collections.ObjectModel.Collection<VolumeImageId> {
		public CloudVolumeImageIdsCollection() {
		}

		/// <summary>
		/// Same wrapping versus copying split as in CloudRecoveryPointIdsCollection.
		/// </summary>
		public CloudVolumeImageIdsCollection(IList<VolumeImageId> volumeImageIds)
			: base(volumeImageIds) {
		}

		public CloudVolumeImageIdsCollection(IEnumerable<VolumeImageId> volumeImageIds) {
			foreach (var volumeImageId in volumeImageIds) {
				Add(volumeImageId);
			}
		}
	}

	/// <summary>
	/// Identifies one recovery point by core, agent and a timestamp that ToReplayString reads as
	/// DateTime ticks.
	/// </summary>
	[Serializable]
	[DataContract]
	public class RecoveryPointId {
		public RecoveryPointId(Guid coreId, Guid agentId, long timestamp) {
			CoreId = coreId;
			AgentId = agentId;
			Timestamp = timestamp;
		}

		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public long Timestamp { get; set; }

		/// <summary>
		/// Null-aware equality: two nulls are equal, a single null is not, and otherwise the fields
		/// are compared through Equals.
		/// </summary>
		public static bool operator ==(RecoveryPointId right, RecoveryPointId left) {
			if (Object.ReferenceEquals(right, null) && Object.ReferenceEquals(left, null)) {
				return true;
			}

			if (Object.ReferenceEquals(right, null) || Object.ReferenceEquals(left, null)) {
				return false;
			}

			return right.Equals(left);
		}

		public static bool operator !=(RecoveryPointId right, RecoveryPointId left) {
			return !(right == left);
		}

		/// <summary>
		/// Parses the ToString form core|agent|timestamp. Any count of parts other than three
		/// throws ArgumentException, and text that is not a Guid or a 64-bit number makes
		/// Guid.Parse or Int64.Parse throw.
		/// </summary>
		public static RecoveryPointId FromString(String id) {
			var recoveryPointIdParts = id.Split('|');
			if (recoveryPointIdParts.Length != 3) {
				throw new ArgumentException("Invalid recovery point id passed.", "id");
			}

			var coreId = Guid.Parse(recoveryPointIdParts[0]);
			var agentId = Guid.Parse(recoveryPointIdParts[1]);
			var recoveryPointTimestamp = Int64.Parse(recoveryPointIdParts[2], CultureInfo.InvariantCulture);

			return new RecoveryPointId(coreId, agentId, recoveryPointTimestamp);
		}

		/// <summary>
		/// Ordinal string comparison against the replay key built for the given repository.
		/// </summary>
		public bool EqualToReplayString(String id, Guid repositoryId) {
			return String.Equals(id, ToReplayString(repositoryId));
		}

		public string ToReplayString(Guid repositoryId) {
			// Key is repository#agent-date, with the timestamp taken as UTC ticks and printed as
			// yyyyMMdd-HHmmssffff, down to ten-thousandths of a second; ticks outside the DateTime
			// range throw ArgumentOutOfRangeException.
			return String.Format(CultureInfo.InvariantCulture, "{0}#{1}-{2:yyyyMMdd-HHmmssffff}", repositoryId, AgentId, new DateTime(Timestamp, DateTimeKind.Utc));
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}", CoreId, AgentId, Timestamp);
		}

		/// <summary>
		/// Another RecoveryPointId is compared field by field; null and objects of other types
		/// always give false.
		/// </summary>
		public override bool Equals(Object obj) {
			var other = obj as RecoveryPointId;
			return (other != null) ? Equals(other) : Object.ReferenceEquals(this, obj);
		}

		public override int GetHashCode() {
			// Equal ids always hash equally, as Equals requires.
			return CoreId.GetHashCode() ^ AgentId.GetHashCode() ^ Timestamp.GetHashCode();
		}

		/// <summary>
		/// Requires other to be non-null; the == operator and Equals(object) filter null before
		/// calling this.
		/// </summary>
		public bool Equals(RecoveryPointId other) {
			return CoreId == other.CoreId && AgentId == other.AgentId && Timestamp == other.Timestamp;
		}
	}

	/// <summary>
	/// Identifies one volume image by core, agent, volume and epoch; operators, hashing and parsing
	/// follow RecoveryPointId with four parts.
	/// </summary>
	[Serializable]
	[DataContract]
	public class VolumeImageId {
		public VolumeImageId(Guid coreId, Guid agentId, Guid volumeId, uint epoch) {
			CoreId = coreId;
			AgentId = agentId;
			VolumeId = volumeId;
			Epoch = epoch;
		}

		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public Guid AgentId { get; set; }

		[DataMember]
		public Guid VolumeId { get; set; }

		[DataMember]
		public uint Epoch { get; set; }

		public static bool operator ==(VolumeImageId right, VolumeImageId left) {
			if (Object.ReferenceEquals(right, null) && Object.ReferenceEquals(left, null)) {
				return true;
			}

			if (Object.ReferenceEquals(right, null) || Object.ReferenceEquals(left, null)) {
				return false;
			}

			return right.Equals(left);
		}

		public static bool operator !=(VolumeImageId right, VolumeImageId left) {
			return !(right == left);
		}

		/// <summary>
		/// Expects exactly four pipe-separated parts; the epoch must fit an unsigned 32-bit number,
		/// so "-1" or any value above 4294967295 throws.
		/// </summary>
		public static VolumeImageId FromString(String id) {
			var volumeImageIdParts = id.Split('|');
			if (volumeImageIdParts.Length != 4) {
				throw new ArgumentException("Invalid volume image id passed.", "id");
			}

			var coreId = Guid.Parse(volumeImageIdParts[0]);
			var agentId = Guid.Parse(volumeImageIdParts[1]);
			var volumeId = Guid.Parse(volumeImageIdParts[2]);
			var epoch = UInt32.Parse(volumeImageIdParts[3], CultureInfo.InvariantCulture);

			return new VolumeImageId(coreId, agentId, volumeId, epoch);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0}|{1}|{2}|{3}", CoreId, AgentId, VolumeId, Epoch);
		}

		public override int GetHashCode() {
			return CoreId.GetHashCode() ^ AgentId.GetHashCode() ^ VolumeId.GetHashCode() ^ Epoch.GetHashCode();
		}

		public override bool Equals(Object obj) {
			var other = obj as VolumeImageId;
			return (other != null) ? Equals(other) : Object.ReferenceEquals(this, obj);
		}

		/// <summary>
		/// Compares against the key that includes the repository; EqualToReplay5String uses the
		/// shorter key without it.
		/// </summary>
		public bool EqualToReplay6String(String id, Guid repositoryId) {
			return String.Equals(id, ToReplay60String(repositoryId));
		}

		public bool EqualToReplay5String(String id) {
			return String.Equals(id, ToReplay54String());
		}

		public bool Equals(VolumeImageId other) {
			return CoreId == other.CoreId && AgentId == other.AgentId && VolumeId == other.VolumeId && Epoch == other.Epoch;
		}

		/// <summary>
		/// Key without repository: agent#volume:epoch, so epoch 7 ends in ":7".
		/// </summary>
		public string ToReplay54String() {
			return String.Format(CultureInfo.InvariantCulture, "{0}#{1}:{2}", AgentId, VolumeId, Epoch);
		}

		/// <summary>
		/// Key led by the repository: repository#agent#volume:epoch.
		/// </summary>
		public string ToReplay60String(Guid repositoryId) {
			return String.Format(CultureInfo.InvariantCulture, "{0}#{1}#{2}:{3}", repositoryId, AgentId, VolumeId, Epoch);
		}
	}
}
