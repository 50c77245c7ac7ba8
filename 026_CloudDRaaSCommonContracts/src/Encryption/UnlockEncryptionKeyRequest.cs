/*
 * Carries a key's composite id, core, passphrase and optional expiry span for an unlock operation,
 * as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace Cloud.DRaaS.Common.Contracts.Encryption
{
	[DataContract]
	public class UnlockEncryptionKeyRequest
	{
		[DataMember]
		public EncryptionSecretKeyId EncryptionKeyId { get; set; }

		[DataMember]
		public Guid CoreId { get; set; }

		[DataMember]
		public string Passphrase { get; set; }

		[DataMember]
		public TimeSpan? ExpiryTimeSpan { get; set; }
	}
}
