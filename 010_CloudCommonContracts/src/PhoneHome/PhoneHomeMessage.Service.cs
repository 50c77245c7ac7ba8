/*
 * Base of the phone-home messages: it gives each one an id, a timestamp and an actor, and converts
 * any of its three registered subclasses to JSON and back through SerializationHelper.
 */
namespace Cloud.Common.Contracts.PhoneHome {
	using System;
	using System.Runtime.Serialization;

	using Cloud.Common.Contracts.Commands;
	using Cloud.Common.Contracts.Serialization;

	[DataContract(Namespace = ContractNamespaces.LicensePortalContract2016v3)]
	[KnownType(typeof(UpdateCoreMessage))]
	[KnownType(typeof(DeleteCoreMessage))]
	[KnownType(typeof(UpdatePoolsUsageMessage))]
	public abstract class PhoneHomeMessage {
		[DataMember]
		public Guid MessageId { get; set; }

		[DataMember]
		public Int64 Timestamp { get; set; }

		[DataMember]
		public string Actor { get; set; }

		/// <summary>
		/// Reads with the abstract type as root, so the concrete type comes from the type hint in
		/// the JSON and must be one of the KnownType entries above.
		/// </summary>
		public static PhoneHomeMessage DeserializeFromString(string message) {
			return SerializationHelper.DeserializeFromJsonString<PhoneHomeMessage>(message);
		}

		public string SerializeToString() {
			return SerializationHelper.SerializeToJsonString(this, typeof(PhoneHomeMessage));
		}
	}
}
